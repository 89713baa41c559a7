/*
 * Once the component starts, Killed waits timer seconds and then triggers ACH_FOURTWOSEVEN. It
 * also hides the blockers and the cutscene and activates the player, canvas, dead object and
 * trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;
using Steamworks.Data;

public class Defeat428Timer : MonoBehaviour
{
    public GameObject Player;
    public GameObject Canvas;
    public GameObject Cutscene;
    public GameObject dead;
    public GameObject trigger;
    public GameObject blockers;
    public int timer;
    public bool alreadyPlayed;

    void Start()
    {
        if (alreadyPlayed == false)
        {
            StartCoroutine(Killed());
            alreadyPlayed = true;
        }
    }

    IEnumerator Killed()
    {
        // timer is a whole number of seconds of scaled game time.
        yield return new WaitForSeconds(timer);
        var achievement = new Achievement("ACH_FOURTWOSEVEN");
        achievement.Trigger();
        blockers.SetActive(false);
        dead.SetActive(true);
        Player.SetActive(true);
        Canvas.SetActive(true);
        trigger.SetActive(true);
        Cutscene.SetActive(false);
    }
}
