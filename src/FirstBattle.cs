/*
 * Runs a one-time arena encounter: when an object tagged Player enters, the door closes, a second
 * animator plays its clip, a slam sounds and BattleEnum starts. BattleEnum plays the first speech,
 * starts music, activates eight wave objects at fixed gaps, then removes them all, reopens the
 * door, plays the lift and second speech and unlocks a Steam achievement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;
using Steamworks.Data;

public class FirstBattle : MonoBehaviour
{
    [SerializeField]
    private Animator Door;
    [SerializeField]
    private string Close = "Close";
    [SerializeField]
    private string Open = "Open";
    [SerializeField]
    private Animator TriggerMan;
    [SerializeField]
    private string byeone = "byeone";
    public AudioSource sbeech;
    public AudioSource sbeech2;
    public AudioSource music;
    public AudioSource slam;
    public AudioSource lift;
    public GameObject wave1;
    public GameObject wave2;
    public GameObject wave3;
    public GameObject wave4;
    public GameObject wave5;
    public GameObject wave6;
    public GameObject wave7;
    public GameObject wave8;
    public bool alreadyPlayed;

    private void OnTriggerEnter(Collider other)
    {
        if (!alreadyPlayed && other.CompareTag("Player"))
        {
            // Set before the coroutine starts so another Player collider entering cannot start a
            // parallel sequence.
            alreadyPlayed = true;
            StartCoroutine(BattleEnum());
            Door.Play(Close, 0, 0.0f);
            TriggerMan.Play(byeone, 0, 0.0f);
            slam.Play();
        }
    }

    private System.Collections.IEnumerator BattleEnum()
    {
        sbeech.Play();
        // Timeline from entry: music at 20s, waves at 28, 33, 40, 48, 56, 61, 68 and 76s, all
        // waves removed at 88s.
        yield return new WaitForSeconds(20);
        music.Play();
        yield return new WaitForSeconds(8);
        wave1.SetActive(true);
        yield return new WaitForSeconds(5);
        wave2.SetActive(true);
        yield return new WaitForSeconds(7);
        wave3.SetActive(true);
        yield return new WaitForSeconds(8);
        wave4.SetActive(true);
        yield return new WaitForSeconds(8);
        wave5.SetActive(true);
        yield return new WaitForSeconds(5);
        wave6.SetActive(true);
        yield return new WaitForSeconds(7);
        wave7.SetActive(true);
        yield return new WaitForSeconds(8);
        wave8.SetActive(true);
        yield return new WaitForSeconds(12);
        // Waves are switched off by the timer alone, so the door opens at 88s whatever remains in
        // them.
        wave1.SetActive(false);
        wave2.SetActive(false);
        wave3.SetActive(false);
        wave4.SetActive(false);
        wave5.SetActive(false);
        wave6.SetActive(false);
        wave7.SetActive(false);
        wave8.SetActive(false);
        Door.Play(Open, 0, 0.0f);
        lift.Play();
        sbeech2.Play();
        UnlockAchievement();
    }

    public void UnlockAchievement()
    {
        // Set the achievement
        Steamworks.Data.Achievement achievement = new Steamworks.Data.Achievement("ACH_YEAHTHAT");
        achievement.Trigger(true);
    }
}
