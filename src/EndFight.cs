/*
 * On Start, stops the music, disables the fight trigger and runs Killed. Killed shows the flash,
 * hides Enemy428 and Player2, plays the cutscene with a gunshot and the gunbreak animation. After
 * 45 seconds it swaps the cutscene for Player3, clears the flash, activates four follow-up
 * triggers, plays the opoer door animation and shows talkie.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndFight : MonoBehaviour
{
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Cutscene2;
    public AudioSource music;
    public GameObject fighttrigger;
    public GameObject flash;
    public AudioSource gunshot;
    [SerializeField]
    private Animator CutsceneModel2;
    [SerializeField]
    private string gunbreak = "gunbreak";
    public GameObject JerryTrigger;
    public GameObject ShotgunTrigger;
    public GameObject ElvTrigger1;
    public GameObject ElvTrigger2;
    [SerializeField]
    private Animator closingdoor;
    [SerializeField]
    private string opoer = "opoer";
    public GameObject talkie;
    public GameObject Enemy428;
    public GameObject door;
    void Start()
    {
        // StartCoroutine runs Killed up to its first yield before the next line runs, so the
        // cutscene setup happens first in the same frame.
        StartCoroutine(Killed());
        fighttrigger.SetActive(false);
        music.Stop();
    }

    IEnumerator Killed()
    {
        flash.SetActive(true);
        Enemy428.SetActive(false);
        Player2.SetActive(false);
        Cutscene2.SetActive(true);
        gunshot.Play();
        CutsceneModel2.Play(gunbreak, 0, 0f);
        // Player3 and the triggers stay inactive for these 45 seconds.
        yield return new WaitForSeconds(45f);
        Cutscene2.SetActive(false);
        Player3.SetActive(true);
        flash.SetActive(false);
        JerryTrigger.SetActive(true);
        ShotgunTrigger.SetActive(true);
        ElvTrigger1.SetActive(true);
        ElvTrigger2.SetActive(true);
        closingdoor.Play(opoer, 0, 0f);
        talkie.SetActive(true);
    }
}
