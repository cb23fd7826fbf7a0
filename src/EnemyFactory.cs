/*
 * Counts down and, each time the countdown runs out, spawns one random prefab at this position and
 * restarts the interval. The first spawn comes one full interval after start.
 */
using UnityEngine;

public class EnemyFactory : MonoBehaviour
{
    public float _time_between_spwn = 10;
    public float _time;
    public GameObject[] _prefabs;

    void Start()
    {
        _time = _time_between_spwn;
    }

    // Update is called once per frame
    void Update()
    {
        _time -= Time.deltaTime;
        if (_time <= 0)
        {
            _time = _time_between_spwn;
            if (_prefabs.Length != 0 )
            {
                Instantiate(_prefabs[Random.Range(0, _prefabs.Length)], this.transform.position, Quaternion.identity);
            }
        }
    }
}
