/*
 * The first time anything enters its trigger, it switches on a row of three lamps one by one and
 * then starts two music tracks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShootingRange : MonoBehaviour
{
    public GameObject LightOff1, LightOff2, LightOff3, LightOn1, LightOn2, LightOn3;
    public AudioSource sound, music, musicelectric;
    public bool alreadyPlayed;
    /// <summary>
    /// Takes no Collider, so any object entering the trigger starts the sequence; alreadyPlayed
    /// keeps later entries from starting it again.
    /// </summary>
    private void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            StartCoroutine(gogogowinka());
            alreadyPlayed = true;
        }
    }
    /// <summary>
    /// Timeline: the lamps switch on at 0.5, 1.5 and 2.5 seconds, each with the sound, and both
    /// music sources start together at 4.5 seconds.
    /// </summary>
    private IEnumerator gogogowinka()
    {
        yield return new WaitForSeconds(0.5f);
        LightOff1.SetActive(false);
        LightOn1.SetActive(true);
        sound.Play();
        yield return new WaitForSeconds(1f);
        LightOff2.SetActive(false);
        LightOn2.SetActive(true);
        sound.Play();
        yield return new WaitForSeconds(1f);
        LightOff3.SetActive(false);
        LightOn3.SetActive(true);
        sound.Play();
        yield return new WaitForSeconds(2f);
        music.Play();
        musicelectric.Play();
    }
}
