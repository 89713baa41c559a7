/*
 * Runs a one-time encounter when any collider enters the trigger. It plays the first line, raises
 * both blockers, starts the cutscene animation and hides the wanderers. A coroutine then handles
 * the rest on fixed delays: it swaps the Winky objects, stops the speaker music and lowers
 * blocker2. It then plays more audio and the battle music and activates five waves in turn.
 * Finally it removes all the waves and plays the run animation and sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WinkyEntrance : MonoBehaviour
{

    [SerializeField]
    private Animator cutscene;

    [SerializeField]
    private string winkycutscene = "winkycutscene";

    [SerializeField]
    private string beanrun = "beanrun";

    public AudioSource speaky1;
    public AudioSource speaky2;
    public AudioSource speaky3;
    public AudioSource battlemusic;

    public GameObject winkyHappy;
    public GameObject winkyBlank;
    public GameObject blocker1;
    public GameObject blocker2;
    public GameObject wanderers;
    public GameObject wave1;
    public GameObject wave2;
    public GameObject wave3;
    public GameObject wave4;
    public GameObject wave5;
    public GameObject speakermusic;
    public AudioSource runaway;

    /// <summary>
    /// Set on the first entry so that later entries do nothing; it is public, so presetting it
    /// skips the sequence.
    /// </summary>
    public bool alreadyPlayed = false;

    private void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            StartCoroutine(gogogowinka());
            alreadyPlayed = true;
            speaky1.Play();

            blocker1.SetActive(true);
            blocker2.SetActive(true);

            cutscene.Play(winkycutscene, 0, 0.0f);

            wanderers.SetActive(false);
        }
    }

    private IEnumerator gogogowinka()
    {
        yield return new WaitForSeconds(13f);
        winkyHappy.SetActive(false);

        speakermusic.SetActive(false);

        winkyBlank.SetActive(true);
        yield return new WaitForSeconds(5f);
        blocker2.SetActive(false);

        speaky2.Play();
        yield return new WaitForSeconds(5f);
        battlemusic.Play();
        yield return new WaitForSeconds(7f);
        // Counting from trigger entry, the waves appear at 30, 45, 55, 69 and 79 seconds. All of
        // them are removed at 99 seconds, and blocker1 lowers at 105.
        wave1.SetActive(true);
        yield return new WaitForSeconds(15f);
        wave2.SetActive(true);
        yield return new WaitForSeconds(10f);
        wave3.SetActive(true);
        yield return new WaitForSeconds(13f);
        speaky3.Play();
        yield return new WaitForSeconds(1f);
        wave4.SetActive(true);
        yield return new WaitForSeconds(10f);
        wave5.SetActive(true);
        yield return new WaitForSeconds(20f);

        wave1.SetActive(false);
        wave2.SetActive(false);
        wave3.SetActive(false);
        wave4.SetActive(false);
        wave5.SetActive(false);

        yield return new WaitForSeconds(1f);

        cutscene.Play(beanrun, 0, 0.0f);

        runaway.Play();

        yield return new WaitForSeconds(5f);
        blocker1.SetActive(false);
    }
}
