/*
 * Energy pool that ends the game when empty: it drains by _dmg_per_seconds every physics step and
 * loses 40 per enemy touching it. charge refills it up to _maxhp, and at zero it saves the score
 * and loads scene 2. Each step also pushes its level to the battery bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fire : MonoBehaviour
{
    public float _maxhp = 1500;
    public float _hp = 1500;
    public float _dmg_per_seconds = 1;

    public AudioClip clipTakeDmg;

    private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        _hp = _maxhp;
        audioSource = FindObjectOfType<AudioSource>();
    }

    void FixedUpdate()
    {
        receive_damage(_dmg_per_seconds);

        FindObjectOfType<PlayerBatteryHp>().SetBatteryCharge((int)_hp, 0, (int)_maxhp);
    }

    public void charge(float energy)
    {
        _hp += energy;
        _hp = _hp > _maxhp ? _maxhp : _hp;
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.GetComponent<Enemy>())
        {
            // Enemies reaching it vanish with no score or explosion and cost 3 points.
            other.GetComponent<Enemy>().dieFromPlant();
            receive_damage(40);
            FindObjectOfType<Score>().addScore(-3);
            audioSource.PlayOneShot(clipTakeDmg);
        }
    }

    private void receive_damage(float damage)
    {
        _hp -= damage;
        if (_hp <= 0)
        {
            FindObjectOfType<Score>().saveScore();
            SceneManager.LoadScene(2);
        }
    }

    public void drain(float damage)
    {
        receive_damage(damage);
    }
}
