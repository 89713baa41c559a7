using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JerryVentTalkie : MonoBehaviour
{
    [SerializeField] string talkieequip = "talkieequip";
    [SerializeField] string talkiedequip = "talkiedequip";
    [SerializeField] Animator WalkieAnimObj;
    public GameObject walkie;
    public GameObject FakeWalkie;
    public int waittime;
    public bool alreadyPlayed;
    public AudioSource ping;
    public GameObject text1;
    public GameObject text2;
    public GameObject text3;
    public GameObject text4;
    public GameObject text5;
    public GameObject text6;
    public GameObject text7;
    public GameObject text8;
    public GameObject text9;
    public GameObject text10;
    public GameObject text11;
    public GameObject text12;

    void OnTriggerEnter()
    {
        // The coroutine starts before the flag is set, but both happen in the same call, so a
        // later entry still sees the flag.
        if (alreadyPlayed == false)
        {
            StartCoroutine(WalkieEnum1());
            alreadyPlayed = true;
        }
    }
    /// <summary>
    /// From the trigger: equip at 4 s, text1 at 5.5 s, text2 at 8.5 s, text3 at 12.5 s, text4 at
    /// 16.5 s, text5 at 20.5 s, text6 at 26.5 s, text7 at 30.5 s.
    /// </summary>
    IEnumerator WalkieEnum1()
    {
        yield return new WaitForSeconds(4f);
        FakeWalkie.SetActive(true);
        WalkieAnimObj.Play(talkieequip, 0, 0f);
        yield return new WaitForSeconds(0.5f);
        FakeWalkie.SetActive(false);
        walkie.SetActive(true);
        yield return new WaitForSeconds(1f);
        text1.SetActive(true);
        ping.Play();
        yield return new WaitForSeconds(3f);
        text1.SetActive(false);
        text2.SetActive(true);
        ping.Play();
        yield return new WaitForSeconds(4f);
        text2.SetActive(false);
        text3.SetActive(true);
        ping.Play();
        yield return new WaitForSeconds(4f);
        text3.SetActive(false);
        text4.SetActive(true);
        ping.Play();
        yield return new WaitForSeconds(4f);
        text4.SetActive(false);
        text5.SetActive(true);
        ping.Play();
        // text5 stays six seconds, the longest of the twelve.
        yield return new WaitForSeconds(6f);
        text5.SetActive(false);
        text6.SetActive(true);
        ping.Play();
        yield return new WaitForSeconds(4f);
        text6.SetActive(false);
        text7.SetActive(true);
        ping.Play();
        yield return new WaitForSeconds(4f);
        // text7 clears at 34.5 s with a ping, and text8 only appears three seconds later at 37.5
        // s.
        text7.SetActive(false);
        ping.Play();
        yield return new WaitForSeconds(3f);
        ping.Play();
        text8.SetActive(true);
        yield return new WaitForSeconds(4f);
        text8.SetActive(false);
        text9.SetActive(true);
        ping.Play();
        yield return new WaitForSeconds(4f);
        text9.SetActive(false);
        text10.SetActive(true);
        ping.Play();
        // text10 stays only two seconds: text11 appears at 47.5 s and text12 at 51.5 s.
        yield return new WaitForSeconds(2f);
        text10.SetActive(false);
        text11.SetActive(true);
        ping.Play();
        yield return new WaitForSeconds(4f);
        text11.SetActive(false);
        text12.SetActive(true);
        ping.Play();
        // The last text clears at 54.5 s, and the walkie starts unequipping a quarter second
        // later.
        yield return new WaitForSeconds(3f);
        text12.SetActive(false);
        ping.Play();
        yield return new WaitForSeconds(0.25f);
        walkie.SetActive(false);
        FakeWalkie.SetActive(true);
        WalkieAnimObj.Play(talkiedequip, 0, 0f);
        yield return new WaitForSeconds(1f);
        FakeWalkie.SetActive(false);




    }
}
