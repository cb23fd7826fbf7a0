/*
 * Moves forward by _speed every frame until local z passes _space, then snaps back to z = -2 to
 * loop.
 */
using UnityEngine;

public class Slide : MonoBehaviour
{
    public float _space = 2;
    public float _speed = 0.1f;
    private bool _front = true;


    // Update is called once per frame
    void Update()
    {
        if (transform.localPosition.z <= _space)
        {
            transform.localPosition += Vector3.forward * _speed;
        } else
        {
            transform.localPosition = new Vector3(0, 0, -2);
        }
    }
}
