/*
 * Fires a hitscan shotgun on left click while the game is not paused, damaging any IDamageable
 * that the camera ray hits. A reload flag blocks input until PewEnum clears it one second later.
 * Each shot widens the main camera view to 92, which eases back afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShotgunScript : MonoBehaviour
{
    [SerializeField]
    public Animator shotty;
    public Camera fpsCam;
    public ParticleSystem muzzleFlash;
    public GameObject impactEffect;
    public AudioSource pewpewNoise;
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
    public const string DoubleDamagedEnabledKey = "DoubleDamageEnabled";
    public bool reload;

    void Start()
    {
        // Captured once, so every zoom eases back toward the view the main camera had when this
        // component started.
        prevFieldOfView = Camera.main.fieldOfView;
        reload = false;

        // GetInt returns 0 for a key that was never saved, so a fresh install takes the 50 damage
        // branch. Any other stored value leaves the inspector's damage unchanged.
        if (PlayerPrefs.GetInt(DoubleDamagedEnabledKey) == 1)
        {
            damage = 100;
            print("2x Damage !!!");
        }
        else if (PlayerPrefs.GetInt(DoubleDamagedEnabledKey) == 0)
        {
            damage = 50;
            print("1x Damage !!!");

        }
    }
        void Update()
    {

        if (PauseMenu.isPaused == false)
        {
            if (reload == false)
            {
                if (ZoomIn == true)
                {
                    // With a factor of 0.05 times deltaTime the lerp moves little in one frame, so
                    // ZoomIn stays set and the wider view eases back over the following seconds.
                    Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, prevFieldOfView, 0.05f * Time.deltaTime);
                    ZoomIn = Mathf.Abs(Camera.main.fieldOfView - prevFieldOfView) > 0.01f;
                }

                if (Input.GetMouseButtonDown(0))
                {
                    // Set before the coroutine starts, so no second click is read until PewEnum
                    // clears it one second later. While it is true, the zoom easing above also
                    // stops.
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
    void Shoot ()
    {
        muzzleFlash.Emit(1);
        RaycastHit hit;
        // ~Player inverts the mask, so the ray skips the Player layers and reaches at most range
        // units.
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, range, ~Player))
        {
            Debug.Log(hit.transform.name);

            IDamageable damageable = hit.transform.GetComponent<IDamageable>();
            if (damageable != null)
            {
                damageable.TakeDamage(damage);
            }

            GameObject impactGO = Instantiate(impactEffect, hit.point, Quaternion.LookRotation(hit.normal));
            // The impact effect is removed one second after it appears.
            Destroy(impactGO, 1f);
        }
    }
    IEnumerator PewEnum()
    {
        yield return new WaitForSeconds(1f);

        shotty.Play(shotgunidle, 0, 0.0f);
        reload = false;
    }
}
