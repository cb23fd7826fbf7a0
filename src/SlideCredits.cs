using UnityEngine;

public class SlideCredits : MonoBehaviour
{
    public float speed = 0.2f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves a fixed amount per frame, so scroll speed follows frame rate.
        transform.position += Vector3.up * speed;
    }
}
