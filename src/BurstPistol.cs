/*
 * Runs a pistol with two fire modes, single shot and three-round burst, switched with the R key.
 * Each frame while the game is not paused, Update reads input, flips the SingleShot and BurstShot
 * flags and swaps the upswitch and downswitch objects. A left click sets reload1, snaps the main
 * camera's field of view to 91 and starts PewEnum or BurstEnum. Those coroutines play the
 * animation and sound, call Shoot once or three times, and clear reload1 after a delay, which
 * gates the next shot. Start sets damage to 20 or 10 from the DoubleDamageEnabled PlayerPrefs key.
 */
using System.Collections;
using UnityEngine;

public class BurstPistol : MonoBehaviour
{
    public float damage = 10f;
    public float range = 300f;

    [SerializeField]
    public Animator pistol;
    [SerializeField]
    public string PistolIdle = "PistolIdle";
    [SerializeField]
    public string PistolPew = "PistolPew";
    [SerializeField]
    public string PistolPewNormal = "PistolPewNormal";

    public Camera fpsCam;
    public ParticleSystem muzzleFlash;
    public GameObject impactEffect;
    public AudioSource pewpewNoise;
    public AudioSource normalpewpewNoise;
    public AudioClip pewNoise;

    public LayerMask Player;

    /// <summary>
    /// True after each shot until the field of view has eased back to prevFieldOfView.
    /// </summary>
    private bool ZoomIn = false;
    /// <summary>
    /// The resting field of view, read once in Start from Camera.main, which shots return to.
    /// </summary>
    private float prevFieldOfView;
    public bool SingleShot;
    public bool BurstShot;

    public GameObject upswitch;
    public GameObject downswitch;

    public AudioSource click;

    /// <summary>
    /// True while a shot coroutine is running; Update fires nothing until the coroutine clears it.
    /// </summary>
    public bool reload1;

    public const string DoubleDamagedEnabledKey = "DoubleDamageEnabled";

    void Start()
    {
        prevFieldOfView = Camera.main.fieldOfView;
        reload1 = false;

        // GetInt gives 0 for a missing key, so a fresh install gets 10 damage; a stored value
        // other than 0 or 1 keeps the inspector value.
        if (PlayerPrefs.GetInt(DoubleDamagedEnabledKey) == 1)
        {
            damage = 20f;
            print("2x Damage !!!");
        }

        if (PlayerPrefs.GetInt(DoubleDamagedEnabledKey) == 0)
        {
            damage = 10f;
            print("1x Damage !!!");
        }
    }

    void Update()
    {

        if (PauseMenu.isPaused == false)
        {
            // Example: with both flags false, the first R press picks single shot, and the next
            // press skips this branch and picks burst.
            if (Input.GetKeyDown(KeyCode.R) && SingleShot == false)
            {
                click.Play();
                SingleShot = true;
                BurstShot = false;
                upswitch.SetActive(true);
                downswitch.SetActive(false);
            }
            else if (Input.GetKeyDown(KeyCode.R) && BurstShot == false)
            {
                click.Play();
                BurstShot = true;
                SingleShot = false;
                upswitch.SetActive(false);
                downswitch.SetActive(true);
            }

            if (reload1 == false)
            {
                // BurstShot false means single-shot mode, which also covers the starting state
                // where both flags are false.
                if (BurstShot == false)
                    {
                        // ZoomIn stays set until the view is back at its start, so this return
                        // step runs on every frame until then.
                        if (ZoomIn == true)
                        {
                            // t is 0.05 times deltaTime, about 0.0008 per frame at 60 fps, so each
                            // frame closes only that fraction of the gap.
                            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, prevFieldOfView, 0.05f * Time.deltaTime);
                            ZoomIn = Mathf.Abs(Camera.main.fieldOfView - prevFieldOfView) > 0.01f;
                        }

                        if (Input.GetMouseButtonDown(0))
                        {
                            // reload1 is set before the coroutine starts, so no second shot can
                            // begin until the coroutine ends.
                            reload1 = true;
                            Camera.main.fieldOfView = 91;
                            ZoomIn = true;
                            StartCoroutine(PewEnum());
                        }
                    }
                    else if (SingleShot == false)
                    {
                        if (ZoomIn == true)
                        {
                            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, prevFieldOfView, 0.05f * Time.deltaTime);
                            ZoomIn = Mathf.Abs(Camera.main.fieldOfView - prevFieldOfView) > 0.01f;
                        }

                        if (Input.GetMouseButtonDown(0))
                        {
                            reload1 = true;
                            Camera.main.fieldOfView = 91;
                            ZoomIn = true;
                            StartCoroutine(BurstEnum());
                        }
                    }
            }
        }
    }

    void Shoot()
    {
        muzzleFlash.Emit(1);

        RaycastHit hit;

        // ~Player inverts the mask, so the ray ignores the Player layers and can hit anything else
        // within range.
        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, range, ~Player))
        {
            Debug.Log(hit.transform.name);

            IDamageable damageable = hit.transform.GetComponent<IDamageable>();

            if (damageable != null)
            {
                damageable.TakeDamage(damage);
            }

            // The effect is turned to face along the hit surface's normal and destroyed one second
            // later.
            GameObject impactGO = Instantiate(impactEffect, hit.point, Quaternion.LookRotation(hit.normal));
            Destroy(impactGO, 1f);
        }
    }

    IEnumerator PewEnum ()
    {
        pistol.Play(PistolPewNormal, 0, 0f);
        pewpewNoise.PlayOneShot(pewNoise, 0.7f);
        Shoot();
        // Single shots are spaced at least 0.1 seconds apart.
        yield return new WaitForSeconds(0.1f);
        reload1 = false;
    }

    /// <summary>
    /// Fires three rays 0.1 seconds apart, then waits 0.6 seconds, so one burst blocks firing for
    /// about 0.8 seconds.
    /// </summary>
    IEnumerator BurstEnum()
    {
            pistol.Play(PistolPew, 0, 0f);
            pewpewNoise.Play();
            Shoot();
            yield return new WaitForSeconds(0.1f);
            Shoot();
            yield return new WaitForSeconds(0.1f);
            Shoot();
            yield return new WaitForSeconds(0.6f);
            reload1 = false;
    }
}
