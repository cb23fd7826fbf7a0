/*
 * Player-controlled Entity that each frame reads the raw movement axes, moves and turns the
 * Rigidbody, makes the main camera follow and refreshes the health bar. It picks one animation and
 * passes attacks to the child Weapon, which acts on them when it collides. Power cells collected
 * here are spent at PowerPlant.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : Entity
{
    private Vector3 movement;

    private Rigidbody rb;

    private Camera _camera;
    private Vector3 _cameraOffset;

    private Animator _animator;

    public AudioClip clipSword;

    private AudioSource audioSource;

    public int _powerCell = 0;
    

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        _animator = GetComponent<Animator>();
        _camera = Camera.main;
        // The camera's starting world position is reused as the offset added to the player's
        // position every frame.
        _cameraOffset = _camera.transform.position;
        audioSource = FindObjectOfType<AudioSource>();
    }

    public void Pickup()
    {
        _powerCell++;
    }

    // Update is called once per frame
    void Update()
    {
        float horizontal = Input.GetAxisRaw("Horizontal");
        float vertical = Input.GetAxisRaw("Vertical");
        // Opposite keys of one axis cancel out inside GetAxisRaw; the two axes never cancel each
        // other, so any diagonal counts as running.
        int key = (int)horizontal | (int)vertical;
        Move(horizontal, vertical);

        FindObjectOfType<PlayerBatteryHp>().SetPlayerHealth((int)_hp, 0, (int)_maxhp);

        _camera.transform.position = transform.position + _cameraOffset;

        // Space wins over O, and both win over running; with no key held, no animation is
        // requested.
        if (Input.GetKey(KeyCode.Space))
        {
            _animator.Play("AttaqueNormale");
            GetComponentInChildren<Weapon>().AttaqueNormale();
        } else if (Input.GetKey(KeyCode.O))
        {
            GetComponentInChildren<Weapon>().AttaqueSpe();
            _animator.Play("AttaqueSpe");
        }

        else if (key != 0)
        {
            GetComponentInChildren<Weapon>().Idle();
            _animator.Play("Run");
        }
    }

    void Move(float horizontal, float vertical)
    {
        movement.Set(horizontal, 0, vertical);
        // LookRotation needs a non-zero vector, so standing still keeps the last facing.
        if (horizontal != 0 || vertical != 0)
        {
            rb.MoveRotation(Quaternion.LookRotation(movement));
        }
        // Normalizing keeps diagonals at the same speed: (1,0,1) has length about 1.41 and is cut
        // to 1 before scaling.
        movement = movement.normalized * _speed * Time.deltaTime;
        rb.MovePosition(transform.position + movement);
    }

    public override void die()
    {
        FindObjectOfType<Score>().saveScore();
        SceneManager.LoadScene(2);
    }
}
