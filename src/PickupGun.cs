/*
 * Runs a one-time gun pickup sequence when something first enters this object's trigger. It plays
 * the equip sound, swaps the floor gun for the animated gun and plays its animation from the
 * start. A coroutine then plays a click at 2.5 s, swaps in the real gun at 5 s, shows the comm
 * object with a beep at 7 s, and hides it again with a second beep at 12 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PickupGun : MonoBehaviour
{
    [SerializeField] private string GunClick = "GunClick";
    [SerializeField] private Animator Faker;

    public AudioSource equipsound;
    public GameObject FloorGun;
    public GameObject AnimGun;
    public GameObject RealGun;
    public AudioSource click;
    public GameObject comm;
    public AudioSource beep;

    public bool alreadyPlayed = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            equipsound.Play();
            FloorGun.SetActive(false);
            AnimGun.SetActive(true);
            Faker.Play(GunClick, 0, 0f);
            // This is set before the coroutine starts, so another trigger entry during the
            // 12-second sequence cannot start a second copy of it.
            alreadyPlayed = true;

            StartCoroutine(GunEnum());
        }
            
    }

    private IEnumerator GunEnum()
    {
        yield return new WaitForSeconds(2.5f);
        click.Play();
        yield return new WaitForSeconds(2.5f);
        AnimGun.SetActive(false);
        RealGun.SetActive(true);
        yield return new WaitForSeconds(2f);
        comm.SetActive(true);
        beep.Play();
        yield return new WaitForSeconds(5f);
        beep.Play();
        comm.SetActive(false);
    }
}
