using UnityEngine;

public class AudioPlayer : MonoBehaviour
{
    public AudioClip[] clips;

    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        // Looping is off so isPlaying turns false and the next clip gets chosen.
        audioSource.loop = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Picks a random clip each time the previous one ends, so clips must hold at least one
        // entry.
        if (!audioSource.isPlaying)
        {
            audioSource.clip = clips[Random.Range(0, clips.Length)];
            audioSource.Play();
        }
    }
}
