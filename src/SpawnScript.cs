/*
 * Fires a hitscan pistol on left click while the game is not paused. Shoot raycasts up to range,
 * damages any Target it hits, and places a copy of Enemy at the hit point facing out of the
 * surface. reload1 blocks further clicks until PewEnum clears it about 0.01 seconds later.
 * SpawnMenu disables this component while its menu is open, which stops Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Steamworks;

public class SpawnScript : MonoBehaviour
{
    public GameObject Enemy;
    public SpawnMenuMenu menuscript;

    /// <summary>
    /// Has no initializer, so it is 0 unless set in the inspector, and TakeDamage then receives 0.
    /// </summary>
    public float damage;
    public float range = 300f;
    [SerializeField]
    public Animator pistol;
    [SerializeField]
    public string PistolIdle = "PistolIdle";
    public Camera fpsCam;
    public ParticleSystem muzzleFlash;
    public GameObject impactEffect;
    public AudioSource pewpewNoise;
    [SerializeField]
    public string PistolPew = "PistolPew";

    public LayerMask Player;

    private bool ZoomIn;
    private float prevFieldOfView;

    public bool reload1;


    // Start is called before the first frame update
    void Start()
    {
        prevFieldOfView = Camera.main.fieldOfView;
        reload1 = false; ;
    }

        void Update()
    {

        if (PauseMenu.isPaused == false)
        {
            if (reload1 == false)
            {
                if (ZoomIn == true)
                {
                    Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, prevFieldOfView, 0.05f * Time.deltaTime);
                    // Cleared after a single step, so each shot moves the view only 0.05 times
                    // deltaTime of the way toward prevFieldOfView.
                    ZoomIn = false;
                }

                if (Input.GetMouseButtonDown(0))
                {
                    Shoot();
                    reload1 = true;
                    pistol.Play(PistolPew, 0, 0.0f);
                    pewpewNoise.Play();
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
        

        if (Physics.Raycast(fpsCam.transform.position, fpsCam.transform.forward, out hit, range,~Player))
        {
            Debug.Log(hit.transform.name);

            Target target = hit.transform.GetComponent<Target>();
            if (target != null)
            {
                target.TakeDamage(damage);
            }

            // The spawned Enemy is not destroyed here, so each hit adds one lasting object.
            Instantiate(Enemy, hit.point, Quaternion.LookRotation(hit.normal));
           
    
        }
    }

    IEnumerator PewEnum()
    {
        yield return new WaitForSeconds(.01f);
        reload1 = false;
    }
}
