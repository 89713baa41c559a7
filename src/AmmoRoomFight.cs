/*
 * Starts a timed wave fight the first time any collider enters the trigger. Waves go live at 0, 5,
 * 13 and 21 seconds, audiotrigger is enabled at 36 s, and the door opens at 46 s.
 */
using Steamworks.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AmmoRoomFight : MonoBehaviour
{
    public bool alreadyPlayed;
    public AudioSource ambean;
    public GameObject Wave1;
    public GameObject Wave2;
    public GameObject Wave3;
    public GameObject Wave4;
    public GameObject audiotrigger;

    [SerializeField] private Animator Door;
    [SerializeField] private string dooryey = "dooryey";
    public AudioSource doornoise;

    private void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            // This flag is never cleared here, so the fight runs only once.
            alreadyPlayed = true;
            StartCoroutine(BattleEnum());
            ambean.Play();
        }
    }

    private IEnumerator BattleEnum()
    {
        Wave1.SetActive(true);
        yield return new WaitForSeconds(5f);
        Wave2.SetActive(true);
        yield return new WaitForSeconds(8f);
        Wave3.SetActive(true);
        yield return new WaitForSeconds(8f);
        Wave4.SetActive(true);
        yield return new WaitForSeconds(15f);
        audiotrigger.SetActive(true);
        yield return new WaitForSeconds(10f);
        // The door opens on the timer alone, not when the waves are cleared.
        Door.Play(dooryey, 0, 0.0f);
        doornoise.Play();
    }
}
