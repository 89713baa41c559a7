/*
 * Works like the other shotgun, but it sweeps a sphere instead of a thin ray, so targets within
 * sphereRadius of the aim line are hit. Firing, reload timing and zoom are the same. Damage is not
 * read from PlayerPrefs and stays at the inspector value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShotgunTest : MonoBehaviour
{
    [SerializeField]
    public Animator shotty;
    public Camera fpsCam;
    public ParticleSystem muzzleFlash;
    public GameObject impactEffect;
    public AudioSource pewpewNoise;
    public GameObject spherePrefab;
    public LayerMask Player;

    public float damage = 50f;
    public float range = 30f;
    public float impactForce = 10000000000000f;
    private bool ZoomIn;
    private float prevFieldOfView;
    [SerializeField]
    public string shotgunshoot = "shotgunshoot";
    [SerializeField]
    public string shotgunidle = "shotgunidle";

    public bool reload;
    public float sphereRadius = 1f;

    void Start()
    {
        prevFieldOfView = Camera.main.fieldOfView;
        reload = false;
    }

    void Update()
    {
        if (PauseMenu.isPaused == false)
        {
            if (reload == false)
            {
                if (ZoomIn == true)
                {
                    Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, prevFieldOfView, 0.05f * Time.deltaTime);
                    // The zoom counts as finished once the view is within 0.01 of the starting
                    // value. Until then, each unblocked frame moves it a small step closer.
                    ZoomIn = Mathf.Abs(Camera.main.fieldOfView - prevFieldOfView) > 0.01f;
                }

                if (Input.GetMouseButtonDown(0))
                {
                    reload = true;
                    Shoot();
                    shotty.Play(shotgunshoot, 0, 0.0f);
                    pewpewNoise.Play();
                    Camera.main.fieldOfView = 92;
                    ZoomIn = true;
                    StartCoroutine(PewEnum());
                }
            }
        }
    }

    void Shoot()
    {
        muzzleFlash.Emit(1);
        RaycastHit hit;
        // Sweeps a sphere of sphereRadius along the aim for up to range units. With the default
        // radius of 1, a collider one unit off the centre line is still hit. Colliders already
        // inside the sphere where the sweep starts are not reported. ~Player excludes the Player
        // layers.
        if (Physics.SphereCast(fpsCam.transform.position, sphereRadius, fpsCam.transform.forward, out hit, range, ~Player))
        {
            Debug.Log("Hit: " + hit.transform.name);

            IDamageable damageable = hit.transform.GetComponent<IDamageable>();
            if (damageable != null)
            {
                damageable.TakeDamage(damage);
                Debug.Log("Damage applied to: " + hit.transform.name);
            }

            GameObject impactGO = Instantiate(impactEffect, hit.point, Quaternion.LookRotation(hit.normal));
            Destroy(impactGO, 1f);

            // A marker sphere at the hit point, removed after one second like the impact effect.
            GameObject sphereGO = Instantiate(spherePrefab, hit.point, Quaternion.identity);
            Destroy(sphereGO, 1f);
        }
        else
        {
            Debug.Log("No hit detected"); // Debug log when no hit occurs
        }
    }

    IEnumerator PewEnum()
    {
        yield return new WaitForSeconds(1f);
        shotty.Play(shotgunidle, 0, 0.0f);
        reload = false;
    }
}
