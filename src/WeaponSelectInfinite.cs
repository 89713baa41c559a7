/*
 * Switches between a pistol and a shotgun with the 1 and 2 keys, showing the chosen weapon and its
 * glow object and hiding the other's. The cantselect flag locks input. Update ignores keys while
 * it is true, and each selection sets it before starting its coroutine. That coroutine clears it
 * again after one second. Because cantselect starts true, selection stays locked until something
 * else clears it. Each selection also clears the reload flag on the matching weapon script.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponSelectInfinite : MonoBehaviour
{
    [SerializeField]
    private string PistolIdle = "PistolIdle";

    [SerializeField]
    private Animator pistol;

    public PistolScript BS;

    public GameObject GlowPistol;
    public GameObject GlowShotgun;

    public GameObject Pistol;
    public GameObject Shotgun;

    public bool PistolSelected;
    public bool ShotgunSelected;

    public AudioSource SelectNoise;

    public bool cantselect = true;

    public ShotgunScript script;
    public PistolScript script2;

    void Update()
    {

        if (!cantselect)
        {
            // The key for the weapon already selected is ignored, so pressing 1 twice does
            // nothing.
            if (!PistolSelected)
            {
                if (Input.GetKeyDown(KeyCode.Alpha1))
                {
                    cantselect = true;
                    StartCoroutine(SelectPistol());
                }
            }

            if (!ShotgunSelected)
            {
                if (Input.GetKeyDown(KeyCode.Alpha2))
                {
                    cantselect = true;
                    StartCoroutine(SelectShotgun());
                }
            }
        }
    }

    private IEnumerator SelectPistol()
    {
        // BS and script2 are separate fields, and both have reload1 cleared during pistol
        // selection.
        BS.reload1 = false;

        SelectNoise.Play();

        GlowPistol.SetActive(true);
        GlowShotgun.SetActive(false);

        PistolSelected = true;
        ShotgunSelected = false;

        Pistol.SetActive(true);
        Shotgun.SetActive(false);

        script2.reload1 = false;

        yield return new WaitForSeconds(1);

        cantselect = false;
    }

    private IEnumerator SelectShotgun()
    {

        SelectNoise.Play();

        GlowShotgun.SetActive(true);
        GlowPistol.SetActive(false);

        ShotgunSelected = true;
        PistolSelected = false;

        Shotgun.SetActive(true);
        Pistol.SetActive(false);

        script.reload = false;

        yield return new WaitForSeconds(1);

        cantselect = false;

    }
}
