using UnityEngine;

public class PowerPlant : MonoBehaviour
{
    public Fire _fire;

    // Start is called before the first frame update
    void Start()
    {
        _fire = FindObjectOfType<Fire>();
    }

    void OnTriggerStay(Collider other)
    {
        // Runs each physics step while the player stands inside, spending one cell per step until
        // the fire is full or cells run out.
        if (other.GetComponent<Player>() && other.GetComponent<Player>()._powerCell > 0 && _fire._hp < _fire._maxhp)
        {
            other.GetComponent<Player>()._powerCell--;
            // Each cell restores 150, clamped by Fire.charge.
            _fire.charge(150);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
