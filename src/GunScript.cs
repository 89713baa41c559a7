/*
 * Handles the player's hitscan shot while the game is not paused. A left click raycasts from
 * fpsCam up to range, damages any Target hit, pushes any hit rigidbody, spawns a short-lived
 * impact effect, plays the shot sound and snaps the main camera's field of view to 91, which
 * Update then eases back to the value recorded at start.
 */
using UnityEngine;

public class GunScript : MonoBehaviour
{

    public float damage = 10f;
    public float range = 100f;
    public float impactForce = 60f;

    public Camera fpsCam;
    public ParticleSystem muzzleFlash;
    public GameObject impactEffect;
    public AudioSource pewpewNoise;

    bool ZoomIn;
    float prevFieldOfView;

    void Start()
    {
        prevFieldOfView = Camera.main.fieldOfView;
    }

    // Update is called once per frame
    void Update()
    {
        if (PauseMenu.isPaused == false)
        {
            if (ZoomIn == true)
            {
                // With a factor of 0.05 times the frame time each step is small, so ZoomIn stays
                // set and the view eases back over the following seconds.
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, prevFieldOfView, 0.05f * Time.deltaTime);
                // The flag clears once the view is within 0.01 degrees of the start value, which
                // ends the easing.
                ZoomIn = Mathf.Abs(Camera.main.fieldOfView - prevFieldOfView) > 0.01f;
            }
            if (Input.GetMouseButtonDown(0))
            {
                Shoot();
                pewpewNoise.Play();
                Camera.main.fieldOfView = 91f;
                ZoomIn = true;
            }
        }
        
    }

    void Shoot()
    {
        muzzleFlash.Emit(1);
        RaycastHit hit;
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, range))
        {
            Debug.Log(hit.transform.name);

            Target target = hit.transform.GetComponent<Target>();
            if (target != null)
            {
                target.TakeDamage(damage);
            }

            if (hit.rigidbody != null)
            {
                // The push goes into the surface, opposite its normal, with impactForce as its
                // size.
                hit.rigidbody.AddForce(-hit.normal * impactForce);
            }
            GameObject impactGO = Instantiate(impactEffect, hit.point, Quaternion.LookRotation(hit.normal));
            // Each impact effect is destroyed 1s after it spawns.
            Destroy(impactGO, 1f);
        }
    }
}
