/*
 * Makes an enemy gun that, once the player enters its trigger, keeps facing them and firing at
 * random gaps between firstint and secondint seconds. Nothing here clears detected, so the firing
 * never stops.
 */
using UnityEngine;

public class ShootyBeans : MonoBehaviour
{
    private bool detected;
    private GameObject target;
    [SerializeField] private string AnimShoot = "428Shoot";
    public Transform enemy;
    public GameObject bullet;
    [SerializeField] private Animator HisGun;
    public Transform shootPoint;
    

    public float shootSpeed = 35f;
    public float randomNumber;
    /// <summary>
    /// Bounds of the random gap between shots; with 1 and 3, each shot follows the last by 1 to 3
    /// seconds.
    /// </summary>
    public float firstint, secondint;

    public float timeToShoot;
    private float originalTime;

    public AudioSource shootsound;

    private void Start()
    {
        randomNumber = Random.Range(firstint, secondint);
        timeToShoot = randomNumber;
    }

    private void Update()
    {
        if (detected)
        {
            enemy.LookAt(target.transform);
        }
    }
    
    private void FixedUpdate()
    {
        if (detected)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the countdown runs in
            // physics time.
            timeToShoot -= Time.deltaTime;
            if (timeToShoot < 0f)
            {
                ShootPlayer();

                randomNumber = Random.Range(firstint, secondint);
                timeToShoot = randomNumber;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            detected = true;

            target = other.gameObject;
        }
    }

    private void ShootPlayer()
    {
        GameObject newBullet = Instantiate(bullet, shootPoint.position, shootPoint.rotation);
        Rigidbody rb = newBullet.GetComponent<Rigidbody>();
        rb.AddForce(transform.forward * shootSpeed, ForceMode.VelocityChange);
        shootsound.Play();
        // Restarts the AnimShoot state on layer 0 from its start, so each shot replays the
        // animation even if it is still running.
        HisGun.Play(AnimShoot, 0, 0f);
    }
}
