/*
 * Works as a turret: once the player enters its trigger, it runs a cycle of a charge sound, a
 * rapid 26-shot burst, a pause, then eleven single shots at random gaps. OnTriggerEnter stores the
 * target and sets detected, and FixedUpdate turns detected into a fresh ShootyBro coroutine.
 * ShootyBro sets detected again at its end, so the cycle repeats without the player re-entering
 * the trigger. Each shot spawns a copy of the bullet prefab at shootPoint and launches it along
 * this object's forward axis.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SebinkaGun : MonoBehaviour
{
    private bool detected;
    private GameObject target;

    public Transform enemy;
    public GameObject bullet;
    public Transform shootPoint;

    /// <summary>
    /// Applied with ForceMode.VelocityChange, so every bullet gets this change in velocity whatever
    /// its Rigidbody mass.
    /// </summary>
    public float shootSpeed = 35f;

    public float randomNumber;
    public float timeToShoot;
    private float originalTime;

    public AudioSource guncharge;
    public AudioSource pew;

    private void Start()
    {
        // Only a starting value; ShootyBro draws a new one before each of its timed single shots.
        randomNumber = Random.Range(1f, 3f);
    }

    private void Update()
    {
        if (detected)
        {
            // Turns enemy only while detected is set, which lasts from the trigger or re-arm until
            // the next FixedUpdate clears it.
            enemy.LookAt(target.transform);
        }
    }

    private void FixedUpdate()
    {
        if (detected)
        {
            // Clearing detected in the same step keeps one FixedUpdate from starting more than one
            // burst, and stopping the running cycle keeps a second entry from adding another.
            StopAllCoroutines();
            StartCoroutine(ShootyBro());
            detected = false;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Any collider tagged Player arms the turret; entering again during a cycle makes
        // FixedUpdate restart the cycle from its charge.
        if (other.tag == "Player")
        {
            detected = true;

            target = other.gameObject;
        }
    }

    private void ShootPlayer()
    {
        // The bullet prefab must carry a Rigidbody; it spawns with shootPoint's rotation, but the
        // push follows this object's forward axis.
        GameObject newBullet = Instantiate(bullet, shootPoint.position, shootPoint.rotation);
        Rigidbody rb = newBullet.GetComponent<Rigidbody>();
        pew.Play();
        rb.AddForce(transform.forward * shootSpeed, ForceMode.VelocityChange);
    }

    /// <summary>
    /// Timeline: charge sound at 0, first shot at 0.7 seconds, then 25 more at 0.1-second spacing,
    /// ending at 3.2. After a 3-second pause, eleven shots each follow a random wait of 0.2 to 3
    /// seconds, and detected is set 1 second later, so one cycle lasts from 9.4 to 40.2 seconds.
    /// </summary>
    private IEnumerator ShootyBro()
    {
        print("wahoo");
        detected = false;
        guncharge.Play();
        yield return new WaitForSeconds(0.7f);
        ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
            yield return new WaitForSeconds(0.1f);
            ShootPlayer();
        yield return new WaitForSeconds(3);
        // Random.Range on floats includes both ends, so each wait falls between 0.2 and 3 seconds.
        randomNumber = Random.Range(0.2f, 3f);
        yield return new WaitForSeconds(randomNumber);
        ShootPlayer();
        randomNumber = Random.Range(0.2f, 3f);
        yield return new WaitForSeconds(randomNumber);
        ShootPlayer();
        randomNumber = Random.Range(0.2f, 3f);
        yield return new WaitForSeconds(randomNumber);
        ShootPlayer();
        randomNumber = Random.Range(0.2f, 3f);
        yield return new WaitForSeconds(randomNumber);
        ShootPlayer();
        randomNumber = Random.Range(0.2f, 3f);
        yield return new WaitForSeconds(randomNumber);
        ShootPlayer();
        randomNumber = Random.Range(0.2f, 3f);
        yield return new WaitForSeconds(randomNumber);
        ShootPlayer();
        randomNumber = Random.Range(0.2f, 3f);
        yield return new WaitForSeconds(randomNumber);
        ShootPlayer();
        randomNumber = Random.Range(0.2f, 3f);
        yield return new WaitForSeconds(randomNumber);
        ShootPlayer();
        randomNumber = Random.Range(0.2f, 3f);
        yield return new WaitForSeconds(randomNumber);
        ShootPlayer();
        randomNumber = Random.Range(0.2f, 3f);
        yield return new WaitForSeconds(randomNumber);
        ShootPlayer();
        randomNumber = Random.Range(0.2f, 3f);
        yield return new WaitForSeconds(randomNumber);
        ShootPlayer();
        yield return new WaitForSeconds(1);
        // Re-arms the turret: the next FixedUpdate stops this coroutine and starts a new cycle
        // aimed at the last stored target.
        detected = true;
        ShootyBro();
    }

    private IEnumerator ChargeUp()
    {
        guncharge.Play();
        yield return new WaitForSeconds(0.7f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(0.1f);
        ShootPlayer();
        yield return new WaitForSeconds(3);
    }
}
