/*
 * Heals the player once per visit to a trigger. If healthBar is at 100, it shows denied for 2
 * seconds. Otherwise it plays the slurp, counts the drink and sets health to 100 after 1 second.
 * The red screen then stays up for 30 seconds. alreadyPlayed blocks new entries until the running
 * coroutine restores the blue screen and clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Steamworks;
using Steamworks.Data;

public class ColaHeal : MonoBehaviour
{
    public AudioSource colabeep;
    public AudioSource colaslurp;
    public AudioSource jingle;
    public Slider healthBar;
    public GameObject denied;
    public GameObject redscreen;
    public GameObject bluescreen;
    public int times;
    public bool alreadyPlayed;

    public void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            alreadyPlayed = true;

            // Exact comparison: any value below 100 counts as hurt and heals.
            if (healthBar.value == 100)
            {
                denied.SetActive(true);
                bluescreen.SetActive(false);
                colabeep.Play();
                StartCoroutine(DeniedEnum());
            }
            else
            {
                colaslurp.Play();
                redscreen.SetActive(true);
                bluescreen.SetActive(false);
                times++;

                // Fires only on the fifth drink, since times keeps counting past it.
                if (times == 5)
                {
                    var achievement = new Achievement("ACH_THIRSTY");
                    achievement.Trigger();
                }

                StartCoroutine(DrinkEnum());
            }
        }
    }

    IEnumerator DrinkEnum()
    {
        yield return new WaitForSeconds(1f);
        jingle.Play();
        // Sets health to 100 rather than adding to it, so a drink always refills fully.
        healthBar.value = 100;
        yield return new WaitForSeconds(30f);
        redscreen.SetActive(false);
        bluescreen.SetActive(true);
        alreadyPlayed = false;
    }

    IEnumerator DeniedEnum()
    {
        yield return new WaitForSeconds(2f);
        denied.SetActive(false);
        bluescreen.SetActive(true);
        alreadyPlayed = false;
    }
}
