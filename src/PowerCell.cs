/*
 * Pickup that gives one power cell to a player holding fewer than five, then removes itself.
 */
using UnityEngine;

public class PowerCell : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Player>() && other.GetComponent<Player>()._powerCell < 5)
        {
            other.GetComponent<Player>().Pickup();
            Destroy(gameObject);
        }
    }
}
