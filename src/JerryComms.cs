using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JerryComms : MonoBehaviour
{
    [SerializeField] string talkieequip = "talkieequip";
    [SerializeField] string talkiedequip = "talkiedequip";
    [SerializeField] Animator WalkieAnimObj;
    public GameObject walkie;
    /// <summary>
    /// Whole seconds that text1, text2 and text3 each stay on screen.
    /// </summary>
    public int waittime1;
    public int waittime2;
    public int waittime3;
    public GameObject FakeWalkie;
    public bool alreadyPlayed;
    public GameObject text1;
    public GameObject text2;
    public GameObject text3;
    public AudioSource ping;
    public AudioSource JerryComm;

    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            StartCoroutine(WalkieEnum1());
            alreadyPlayed = true;
            JerryComm.Play();
        }
    }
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

        yield return new WaitForSeconds(waittime1);
        ping.Play();
        text1.SetActive(false);
        text2.SetActive(true);

        yield return new WaitForSeconds(waittime2);
        ping.Play();
        text2.SetActive(false);
        text3.SetActive(true);

        yield return new WaitForSeconds(waittime3);
        ping.Play();
        text3.SetActive(false);

        yield return new WaitForSeconds(1f);
        walkie.SetActive(false);
        FakeWalkie.SetActive(true);
        WalkieAnimObj.Play(talkiedequip, 0, 0f);
        yield return new WaitForSeconds(1f);
        FakeWalkie.SetActive(false);




    }

}
