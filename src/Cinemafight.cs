/*
 * Runs a timed wave fight once, when any collider first enters the trigger. waitwait plays a
 * speech and raises the blocker, starts music at 5 seconds, and at 20 seconds plays the explosion,
 * hides the screen and activates wave1. Waves two to nine follow at 27, 35, 44, 52, 60, 69, 77 and
 * 85 seconds. At 102 seconds every wave and both blockers are turned off and winkyspeech is shown,
 * script.dothing runs at 115 seconds and movie appears at 122 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cinemafight : MonoBehaviour
{
    public bool alreadyPlayed;
    public AudioSource sebbyspeak;
    public AudioSource music;
    public GameObject screen;
    public GameObject blocker;
    public AudioSource explosion;
    public GameObject wave1;
    public GameObject wave2;
    public GameObject wave3;
    public GameObject wave4;
    public GameObject wave5;
    public GameObject wave6;
    public GameObject wave7;
    public GameObject wave8;
    public GameObject wave9;
    public GameObject winkyspeech;
    public GameObject movie;
    public GameObject firstblocker;
    public PickupCardSpeech script;

    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            // The flag is set in the same call, so no second entry can start another copy of the
            // sequence.
            StartCoroutine(waitwait());
            alreadyPlayed = true;
        }
    }

    IEnumerator waitwait()
    {
        sebbyspeak.Play();
        blocker.SetActive(true);
        yield return new WaitForSeconds(5f);
        music.Play();
        yield return new WaitForSeconds(15f);
        explosion.Play();
        screen.SetActive(false);
        wave1.SetActive(true);
        yield return new WaitForSeconds(7f);
        wave2.SetActive(true);
        yield return new WaitForSeconds(8f);
        wave3.SetActive(true);
        yield return new WaitForSeconds(9f);
        wave4.SetActive(true);
        yield return new WaitForSeconds(8f);
        wave5.SetActive(true);
        yield return new WaitForSeconds(8f);
        wave6.SetActive(true);
        yield return new WaitForSeconds(9f);
        wave7.SetActive(true);
        yield return new WaitForSeconds(8f);
        wave8.SetActive(true);
        yield return new WaitForSeconds(8f);
        wave9.SetActive(true);
        // These two waits add up to 17 seconds between wave9 and the clean-up.
        yield return new WaitForSeconds(9f);
        yield return new WaitForSeconds(8f);
        wave1.SetActive(false);
        wave2.SetActive(false);
        wave3.SetActive(false);
        wave4.SetActive(false);
        wave5.SetActive(false);
        wave6.SetActive(false);
        wave7.SetActive(false);
        wave8.SetActive(false);
        wave9.SetActive(false);
        blocker.SetActive(false);
        firstblocker.SetActive(false);
        winkyspeech.SetActive(true);
        yield return new WaitForSeconds(13f);
        // Runs 13 seconds after winkyspeech is activated.
        script.dothing();
        yield return new WaitForSeconds(7f);
        movie.SetActive(true);
    }
}
