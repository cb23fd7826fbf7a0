/*
 * Expanding wave that costs the Fire 100 energy when it appears and grows linearly to _maxSize
 * over _timeS seconds. It kills enemies it touches without score, then removes itself.
 */
using UnityEngine;

public class ShockWave : MonoBehaviour
{
    public float _timeS = 2;
    public Vector3 _maxSize = new Vector3(100, 100, 100);

    float _activeTime;
    void Start()
    {
        FindObjectOfType<Fire>().drain(100);
    }

    // Update is called once per frame
    void Update()
    {
        _activeTime += Time.deltaTime;
        // At 1 s of 2, the scale is (50,50,50).
        transform.localScale = _maxSize * (_activeTime / _timeS);

        if (_activeTime >= _timeS)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Enemy>())
        {
            other.GetComponent<Enemy>().dieFromShock();
        }
    }
}
