/*
 * Fires a hitscan pistol on a left click, but only while the game is not paused and no shot is in
 * progress. Each shot raycasts from the camera, damages any IDamageable it hits and spawns an
 * impact effect. It also plays the fire animation and sound and widens the main camera's field of
 * view to 91. On later frames the view eases back toward the value captured in Start, and PewEnum
 * clears the shot lock after 0.1 s. Damage comes from a stored preference that is read once in
 * Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PistolScript : MonoBehaviour
{
    public float damage = 10f;
    public float range = 300f;
    [SerializeField] public string PistolIdle = "PistolIdle";
    [SerializeField] public string PistolPew = "PistolPew";
    [SerializeField] public Animator pistol;

    public Camera fpsCam;
    public ParticleSystem muzzleFlash;
    public GameObject impactEffect;
    public AudioSource pewpewNoise;
    public AudioClip pewNoise;
    public LayerMask Player;

    private bool ZoomIn = false;
    private float prevFieldOfView;

    /// <summary>
    /// This blocks all input, including the zoom restore, while true. SandboxWeaponSelect also
    /// clears it whenever the pistol is selected.
    /// </summary>
    public bool reload1 = false;

    public const string DoubleDamagedEnabledKey = "DoubleDamageEnabled";

    // Start is called before the first frame update
    void Start()
    {
        prevFieldOfView = Camera.main.fieldOfView;
        reload1 = false;

        // Check if extra damage is enabled
        if (PlayerPrefs.GetInt(DoubleDamagedEnabledKey) == 1)
        {
            damage = 20f;
            print("2x Damage !!!");
        }
        else if (PlayerPrefs.GetInt(DoubleDamagedEnabledKey) == 0)
        {
            damage = 10f;
            print("1x Damage !!!");
        }
    }
    void Update()
    {
        if (!PauseMenu.isPaused && !reload1)
        {
            if(ZoomIn == true)
            {
                // With t = 0.05 * deltaTime (about 0.0008 at 60 fps), each step moves the view
                // back a little, and ZoomIn stays set until it is back.
                Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, prevFieldOfView, 0.05f * Time.deltaTime);
                ZoomIn = Mathf.Abs(Camera.main.fieldOfView - prevFieldOfView) > 0.01f;
            }
            if (Input.GetMouseButtonDown(0))
            {
                reload1 = true;
                Shoot();
                pistol.Play(PistolPew, 0, 0f);
                pewpewNoise.PlayOneShot(pewNoise, 0.7f);
                Camera.main.fieldOfView = 91f;
                ZoomIn = true;
                StartCoroutine(PewEnum());
            }
        }
    }

    void Shoot()
    {
        muzzleFlash.Emit(1);
        RaycastHit hit;
        // ~Player inverts the mask, so the ray hits every layer except those in Player, and the
        // shooter cannot hit itself.
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, range, ~Player))
        {
            Debug.Log(hit.transform.name);

            IDamageable damageable = hit.transform.GetComponent<IDamageable>();
            if(damageable != null)
            {
                damageable.TakeDamage(damage);
            }

            GameObject impactGO = Instantiate(impactEffect, hit.point, Quaternion.LookRotation(hit.normal));
            Destroy(impactGO, 1f);
        }
    }

    private IEnumerator PewEnum()
    {
        // Together with the lock set on the click, this limits firing to at most one shot per 0.1
        // seconds.
        yield return new WaitForSeconds(0.1f);
        pistol.Play(PistolIdle, 0, 0f);
        reload1 = false;
    }
}
