using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JerryWinkaConvo : MonoBehaviour
{
    [SerializeField] string talkieequip = "talkieequip";
    [SerializeField] string talkiedequip = "talkiedequip";
    [SerializeField] Animator WalkieAnimObj;
    public GameObject walkie;
    /// <summary>
    /// Whole seconds the speaker screen stays up; the clip's length does not stop it early.
    /// </summary>
    public int waittime;
    public GameObject FakeWalkie;
    public bool alreadyPlayed;
    public AudioSource Speaking;
    public GameObject text1;
    public GameObject text2;
    public GameObject text3;
    public GameObject text4;
    public AudioSource ping;
    public GameObject winkascreen;
    public AudioSource JerryComm;

    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            // The comm sound starts in the same frame as the coroutine, overlapping the equip
            // animation.
            StartCoroutine(WalkieEnum1());
            alreadyPlayed = true;
            JerryComm.Play();
        }
    }
    /// <summary>
    /// Cumulative times: walkie at 0.5 s, text1 at 1.5 s, text2 at 4.5 s, text3 at 8.5 s, text4 at
    /// 11.5 s, cleared at 14.5 s, speaker screen at 15.5 s.
    /// </summary>
    IEnumerator WalkieEnum1()
    {
        FakeWalkie.SetActive(true);
        WalkieAnimObj.Play(talkieequip, 0, 0f);
        yield return new WaitForSeconds(0.5f);
        FakeWalkie.SetActive(false);
        walkie.SetActive(true);

        yield return new WaitForSeconds(1f);
        ping.Play();
        text1.SetActive(true);
        yield return new WaitForSeconds(3f);
        ping.Play();
        text1.SetActive(false);
        text2.SetActive(true);
        yield return new WaitForSeconds(4f);
        ping.Play();
        text2.SetActive(false);
        text3.SetActive(true);
        yield return new WaitForSeconds(3f);
        ping.Play();
        text3.SetActive(false);
        text4.SetActive(true);
        yield return new WaitForSeconds(3f);
        ping.Play();
        text4.SetActive(false);
        yield return new WaitForSeconds(1f);

        winkascreen.SetActive(true);
        Speaking.Play();
        yield return new WaitForSeconds(waittime);
        winkascreen.SetActive(false);
        yield return new WaitForSeconds(1f);
        walkie.SetActive(false);
        FakeWalkie.SetActive(true);
        WalkieAnimObj.Play(talkiedequip, 0, 0f);
        yield return new WaitForSeconds(1f);
        FakeWalkie.SetActive(false);




    }
}
