/*
 * Child weapon whose mode Player sets each frame. In normal mode it damages enemies it enters; in
 * special mode, touching a Floor-tagged collider spawns _prefab at its position. Swing sounds are
 * latched and played from Update at most once every half second.
 */
using UnityEngine;

public enum type
{
    none,
    bas,
    spe
}

public class Weapon : MonoBehaviour
{
    public float _dammage =15;
    /// <summary>
    /// Checked only when a trigger contact starts, so a swing affects only colliders entered while
    /// the mode is set.
    /// </summary>
    private type _type;
    public GameObject _prefab;

    public AudioClip clipSword;
    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = FindObjectOfType<AudioSource>();
        doSound = type.none;
        lastDoSoundS = 0;
    }

    type doSound;
    float lastDoSoundS;

    public void AttaqueSpe()
    {
        _type = type.spe;
        doSound = type.spe;
    }
    public void AttaqueNormale()
    {
        _type = type.bas;
        doSound = type.bas;
    }
    public void Idle()
    {
        _type = type.none;
    }

    void Update()
    {
        // A request made during the cooldown stays pending and plays once 0.5 s have passed; Idle
        // does not cancel it.
        if (doSound != type.none && Time.time - lastDoSoundS > 0.5f)
        {

            switch (doSound) {
                case type.bas:
                    audioSource.PlayOneShot(clipSword);
                    break;
                case type.spe:
                    audioSource.PlayOneShot(clipSword);
                    break;
                default: break;
            }
            doSound = type.none;
            lastDoSoundS = Time.time;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        switch (_type)
        {
            case type.bas:
                if (other.GetComponent<Enemy>())
                {
                    other.GetComponent<Enemy>().receive_damage(_dammage);
                }
                break;

            case type.spe:
                if (_prefab && other.tag == "Floor") {
                    Instantiate(_prefab, this.transform.position, Quaternion.identity);
                }
                break;

            default:
                break;
        }
    }
}
