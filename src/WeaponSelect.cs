/*
 * Switches between pistol and shotgun with the 1 and 2 keys. Update reads a key only while
 * cantselect is false, and only for the weapon not already selected. A press sets cantselect and
 * starts a coroutine that swaps the active weapon objects, glow and flags, clears that weapon's
 * reload flag, and unlocks selection one second later.
 */
using System.Collections;
using UnityEngine;

public class WeaponSelect : MonoBehaviour
{
    [SerializeField] private Animator pistol;
    [SerializeField] private string PistolIdle = "PistolIdle";

    public BurstPistol BS;

    /// <summary>
    /// Starts true, so selection stays locked until another script or the Inspector clears it.
    /// </summary>
    public bool cantselect = true;

    public GameObject GlowPistol;
    public GameObject GlowShotgun;
    public GameObject Pistol;
    public GameObject Shotgun;
    public bool PistolSelected;
    public bool ShotgunSelected;
    public AudioSource SelectNoise;

    public ShotgunScript script;
    public PistolScript script2;

    private void Update()
    {
        if (!cantselect)
        {
            // Both checks follow the one cantselect test, so pressing 1 and 2 in the same frame
            // with neither selected starts both coroutines. The shotgun one runs second and leaves
            // the shotgun active.
            if (!PistolSelected)
                if (Input.GetKeyDown(KeyCode.Alpha1))
                {
                    cantselect = true;
                    StartCoroutine(COR_Pistol());
                }
            if (!ShotgunSelected)
                if (Input.GetKeyDown(KeyCode.Alpha2))
                {
                    cantselect = true;
                    StartCoroutine(COR_Shotgun());
                }
        }
    }

    IEnumerator COR_Pistol()
    {
        // Clears the reload flag on both pistol scripts; COR_Shotgun clears only the shotgun's.
        BS.reload1 = false;
        SelectNoise.Play();
        GlowPistol.SetActive(true);
        GlowShotgun.SetActive(false);
        PistolSelected = true;
        ShotgunSelected = false;
        Pistol.SetActive(true);
        Shotgun.SetActive(false);
        script2.reload1 = false;
        yield return new WaitForSeconds(1f);
        cantselect = false;

    }

    IEnumerator COR_Shotgun()
    {
        SelectNoise.Play();
        GlowShotgun.SetActive(true);
        GlowPistol.SetActive(false);
        ShotgunSelected = true;
        PistolSelected = false;
        Shotgun.SetActive(true);
        Pistol.SetActive(false);
        script.reload = false;
        yield return new WaitForSeconds(1f);
        cantselect = false;

    }
}
