/*
 * Switches among three weapons with the number keys 1, 2 and 3. A key whose weapon isn't already
 * selected plays a select sound and moves the highlight to that slot. It also sets the flags so
 * only that weapon's is true, activates only that weapon object and clears a weapon script's shot
 * lock.
 */
using UnityEngine;

public class SandboxWeaponSelect : MonoBehaviour
{
    [SerializeField] private string PistolIdle = "PistolIdle";
    [SerializeField] private Animator pistol;

    public GameObject GlowPistol;
    public GameObject GlowShotgun;
    public GameObject GlowSpawnGun;
    public GameObject Pistol;
    public GameObject Shotgun;
    public GameObject SpawnGun;

    public bool PistolSelected = false;
    public bool ShotgunSelected = false;
    public bool SpawnGunSelected = false;
    public AudioSource SelectNoise;

    public ShotgunScript script;
    public PistolScript script2;

    void Update()
    {
        // Because of the flag check, pressing the key of the current weapon does nothing, and the
        // select sound does not replay.
        if(PistolSelected == false)
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                SelectNoise.Play();
                GlowPistol.SetActive(true);
                GlowShotgun.SetActive(false);
                GlowSpawnGun.SetActive(false);
                PistolSelected = true;
                ShotgunSelected = false;
                SpawnGunSelected = false;

                Pistol.SetActive(true);
                Shotgun.SetActive(false);
                SpawnGun.SetActive(false);
                // Clears the pistol's shot lock, which PistolScript otherwise clears only when its
                // 0.1-second coroutine ends.
                script2.reload1 = false;
            }
        }
        // These checks are separate ifs rather than else-ifs, so pressing several keys in one
        // frame ends with the last one checked. For example, 1 and 3 together leave the third
        // weapon selected.
        if (ShotgunSelected == false)
        {
            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                SelectNoise.Play();
                GlowShotgun.SetActive(true);
                GlowPistol.SetActive(false);
                GlowSpawnGun.SetActive(false);
                ShotgunSelected = true;
                PistolSelected = false;
                SpawnGunSelected = false;

                Shotgun.SetActive(true);
                Pistol.SetActive(false);
                SpawnGun.SetActive(false);
                script.reload = false;
            }
        }
        if (SpawnGunSelected == false)
        {
            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                SelectNoise.Play();
                GlowSpawnGun.SetActive(true);
                GlowPistol.SetActive(false);
                GlowShotgun.SetActive(false);
                SpawnGunSelected = true;
                PistolSelected = false;
                ShotgunSelected = false;

                Shotgun.SetActive(false);
                Pistol.SetActive(false);
                SpawnGun.SetActive(true);
                // This clears the shotgun script's lock, the same field that key 2 clears.
                script.reload = false;
            }
        }
    }
}
