/*
 * Enemy that walks to the world origin on a NavMesh, hurts the player on contact and leaves by one
 * of three death paths with different rewards. die, reached through Entity.receive_damage, adds
 * score, may drop a bonus and explodes; dieFromShock only explodes; dieFromPlant only removes the
 * object.
 */
using UnityEngine;
using UnityEngine.AI;

public class Enemy : Entity
{
    private NavMeshAgent myNavMeshAgent;
    public Vector3 _target;

    public GameObject _spawnWhenDie;
    public AudioClip clipExplosion;

    public ParticleSystem prefabExplosion;
    private const float EXPLOSION_DURATION = 2f;

    public float spawnWhenDieProbability = 0.3f;

    private AudioSource srcExplosion;


    private ParticleSystem explosionSystem;

    // Start is called before the first frame update
    void Start()
    {
        // This replaces the Entity default of 100, so a default Weapon hit of 15, less 0.5
        // defense, removes 14.5 and kills in one blow.
        _hp = 10;
        myNavMeshAgent = GetComponent<NavMeshAgent>();
        _target = new Vector3(0, 0, 0);
        myNavMeshAgent.SetDestination(_target);
        srcExplosion = FindObjectOfType<AudioSource>();
    }

    public override void die()
    {
        // The reward scales with level, so a level 1 enemy adds 2 points.
        FindObjectOfType<Score>().addScore(_level * 2);
        SpawnBonus();
        Explode();
        Destroy(gameObject);
    }

    public void dieFromShock()
    {
        Explode();
        Destroy(gameObject);
    }

    public void dieFromPlant()
    {
        Destroy(gameObject);
    }

    private void SpawnBonus()
    {
        float roll = Random.value;
        // Random.value lies in [0,1], so at 0.3 about three deaths in ten drop the bonus; an
        // unassigned prefab skips the drop.
        if (_spawnWhenDie && roll <= spawnWhenDieProbability)
        {
            Vector3 pos = new Vector3(this.transform.position.x, 0.5f, this.transform.position.z);
            Instantiate(_spawnWhenDie, pos, Quaternion.identity);
        }
    }

    private void Explode()
    {
        srcExplosion.PlayOneShot(clipExplosion);
        var pos = new Vector3(this.transform.position.x, 0.5f, this.transform.position.z);
        explosionSystem = Instantiate(prefabExplosion, pos, Quaternion.identity);
        // The explosion removes itself later, since this enemy is destroyed right after.
        Destroy(explosionSystem.gameObject, EXPLOSION_DURATION);
    }

    private void RemoveExplosion()
    {
        Destroy(explosionSystem.gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        
        // The player loses 5 less its defense, which is 4.5 at the default 0.5.
        if (other.GetComponent<Player>())
        {
            other.GetComponent<Player>().receive_damage(5);
        }
    }
}
