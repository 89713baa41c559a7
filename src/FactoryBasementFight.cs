/*
 * Runs a timed basement battle once, when any collider first enters the trigger. BattleEnum plays
 * a pattern of two bang sounds that speeds up and then slows, with music starting mid-pattern. It
 * then removes both doors with crash sounds and activates eight enemy waves in turn. Finally it
 * turns every wave off. All waits use scaled game time, so the times below assume normal speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FactoryBasementFight : MonoBehaviour
{
    public bool alreadyPlayed;
    public AudioSource bang1;
    public AudioSource bang2;
    public AudioSource crash1;
    public AudioSource crash2;
    public AudioSource music;
    public GameObject door1;
    public GameObject door2;
    public GameObject Wave1;
    public GameObject Wave2;
    public GameObject Wave3;
    public GameObject Wave4;
    public GameObject Wave5;
    public GameObject Wave6;
    public GameObject Wave7;
    public GameObject Wave8;

    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            alreadyPlayed = true;
            StartCoroutine(BattleEnum());
        }
    }

    IEnumerator BattleEnum()
    {
        // The first bang comes 29 seconds after entry; the bangs then fall at about 33, 35, 37, 38
        // and 38.5 seconds.
        yield return new WaitForSeconds(29f);
        bang1.Play();
        yield return new WaitForSeconds(4f);
        bang2.Play();
        yield return new WaitForSeconds(2f);
        bang1.Play();
        yield return new WaitForSeconds(2f);
        bang2.Play();
        yield return new WaitForSeconds(1f);
        bang1.Play();
        yield return new WaitForSeconds(0.5f);
        bang2.Play();
        yield return new WaitForSeconds(1f);
        bang2.Play();
        yield return new WaitForSeconds(0.25f);
        bang1.Play();
        yield return new WaitForSeconds(0.2f);
        // Music starts at about 39.95 seconds, together with a bang.
        music.Play();
        bang2.Play();
        yield return new WaitForSeconds(0.5f);
        bang2.Play();
        yield return new WaitForSeconds(0.1f);
        bang1.Play();
        yield return new WaitForSeconds(0.3f);
        bang2.Play();
        // After this burst of close bangs, the gaps widen again to 4, 3, 2, 2 and 1.5 seconds.
        yield return new WaitForSeconds(4f);
        bang2.Play();
        yield return new WaitForSeconds(3f);
        bang1.Play();
        yield return new WaitForSeconds(2f);
        bang2.Play();
        yield return new WaitForSeconds(2f);
        bang1.Play();
        yield return new WaitForSeconds(1.5f);
        // Both doors go at about 53.35 seconds, and Wave1 enters at the same moment.
        door1.SetActive(false);
        door2.SetActive(false);
        crash1.Play();
        crash2.Play();
        Wave1.SetActive(true);
        yield return new WaitForSeconds(5f);
        // The later waves arrive at about 58.35, 68.35, 83.35, 93.35, 105.35, 121.35 and 131.35
        // seconds.
        Wave2.SetActive(true);
        yield return new WaitForSeconds(10f);
        Wave3.SetActive(true);
        yield return new WaitForSeconds(15f);
        Wave4.SetActive(true);
        yield return new WaitForSeconds(10f);
        Wave5.SetActive(true);
        yield return new WaitForSeconds(12f);
        Wave6.SetActive(true);
        yield return new WaitForSeconds(16f);
        Wave7.SetActive(true);
        yield return new WaitForSeconds(10f);
        Wave8.SetActive(true);
        yield return new WaitForSeconds(15f);
        // At about 146.35 seconds every wave is deactivated, including any enemies in them still
        // active.
        Wave1.SetActive(false);
        Wave2.SetActive(false);
        Wave3.SetActive(false);
        Wave4.SetActive(false);
        Wave5.SetActive(false);
        Wave6.SetActive(false);
        Wave7.SetActive(false);
        Wave8.SetActive(false);
    }
}
