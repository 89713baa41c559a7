/*
 * Plays a one-time walkie-talkie conversation when something enters this trigger. A placeholder
 * walkie is shown while the equip animation runs, and then the real one replaces it. Two speech
 * clips play with a screen shown, separated by a short text prompt. The walkie is then put away
 * with the unequip animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JerryWinkaConvo2 : MonoBehaviour
{
    [SerializeField] private Animator WalkieAnimObj;
    public GameObject walkie;
    public int waittime;
    public GameObject FakeWalkie;
    /// <summary>
    /// Set on the first trigger entry, so later entries are ignored.
    /// </summary>
    public bool alreadyPlayed;
    [SerializeField] string talkieequip = "talkieequip";
    [SerializeField] string talkiedequip = "talkiedequip";

    public AudioSource Speaking1;
    public AudioSource Speaking2;
    public AudioSource ping;
    public GameObject text1;
    public GameObject winkascreen;

    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            StartCoroutine(WalkieEnum1());
            alreadyPlayed = true;
        }
    }
    IEnumerator WalkieEnum1()
    {
        // The placeholder covers the half-second equip animation, and then the real walkie
        // replaces it.
        FakeWalkie.SetActive(true);

        WalkieAnimObj.Play(talkieequip, 0, 0f);
        yield return new WaitForSeconds(0.5f);
        FakeWalkie.SetActive(false);
        walkie.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        winkascreen.SetActive(true);
        Speaking1.Play();
        // The 29 second wait is meant to span Speaking1, and the screen is hidden only after it.
        yield return new WaitForSeconds(29f);
        winkascreen.SetActive(false);
        ping.Play();
        text1.SetActive(true);
        // The text stays up for 5 seconds between the two pings.
        yield return new WaitForSeconds(5f);
        ping.Play();
        text1.SetActive(false);
        yield return new WaitForSeconds(1f);
        winkascreen.SetActive(true);
        Speaking2.Play();
        // The 23 second wait is meant to span Speaking2.
        yield return new WaitForSeconds(23f);
        winkascreen.SetActive(false);
        yield return new WaitForSeconds(1f);
        walkie.SetActive(false);
        FakeWalkie.SetActive(true);

        WalkieAnimObj.Play(talkiedequip, 0, 0f);
        yield return new WaitForSeconds(1f);
        FakeWalkie.SetActive(false);
    }
}
