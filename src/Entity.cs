/*
 * Shared stats for Player and Enemy; receive_damage calls the overridable die once hp reaches
 * zero.
 */
using UnityEngine;

public class Entity : MonoBehaviour
{
    public float _speed = 0.5f;

    public float _maxhp = 100;
    public float _hp = 100;
    public int _level = 1;
    public float _strengh = 1;
    public float _defense = 0.5f;

    public void receive_damage(float damage)
    {
        // Defense is subtracted only when damage is at least its value, so 5 removes 4.5 but 0.3
        // removes 0.3.
        _hp -= damage - (damage >= _defense ? _defense : 0);
        if (_hp <= 0)
        {
            die();
        }
    }

    public virtual void die()
    {

    }
}
