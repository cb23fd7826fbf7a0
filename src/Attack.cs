using UnityEngine;

/// <summary>
/// Holds a weapon and animator reference only; Start and Update do nothing.
/// </summary>
public class Attack : MonoBehaviour
{
    public Weapon _weapon;
    public Animator p;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
