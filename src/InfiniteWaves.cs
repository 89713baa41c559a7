/*
 * Runs a one-time battle start when something enters this object's trigger. It plays a sound,
 * hides the intro speech and circle objects, and starts a coroutine that switches on the music and
 * four spawner objects at staggered delays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InfiniteWaves : MonoBehaviour
{
    public bool alreadyPlayed;
    public AudioSource Sound;
    public GameObject IntroSpeech;
    public GameObject Circle;
    public GameObject music;
    public GameObject Spawner1;
    public GameObject Spawner2;
    public GameObject Spawner3;
    public GameObject Spawner4;

    void Start()
    {

    }
    void OnTriggerEnter()
    {
        // alreadyPlayed is public, so if it is ticked in the Inspector the battle never starts.
        if (alreadyPlayed == false)
        {
            Sound.Play();
            StartCoroutine(Battle());
            IntroSpeech.SetActive(false);
            Circle.SetActive(false);
            alreadyPlayed = true;
        }


    }
    /// <summary>
    /// One pass takes 87 seconds (2 + 5 + 20 + 60). The loop never exits, so it then repeats the
    /// same waits and activations on objects that are already active.
    /// </summary>
    IEnumerator Battle()
    {
        while (true)
        {
            yield return new WaitForSeconds(2f);
            music.SetActive(true);
            Spawner1.SetActive(true); //the spawner is back on wave 1
            yield return new WaitForSeconds(5f);
            Spawner2.SetActive(true); //now wave 2
            yield return new WaitForSeconds(20f);
            Spawner3.SetActive(true); //now wave 3
            yield return new WaitForSeconds(60f);
            Spawner4.SetActive(true); //now wave 4

        }


    }
}
