using Steamworks.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioBox : MonoBehaviour
{
    [SerializeField] private Animator WalkieAnimObj;
    [SerializeField] private string talkieequip = "talkieequip";
    [SerializeField] private string talkiedequip = "talkiedequip";
    public GameObject walkie;
    public GameObject FakeWalkie;
    public int waittime;
    public bool alreadyPlayed;
    public AudioSource Tape;
    public GameObject text;

    private void OnTriggerEnter()
    {
        // if the bool is not already true
        if (!alreadyPlayed)
        {
            StartCoroutine(WalkieEnum1());
            alreadyPlayed = true;
        }
    }

    private IEnumerator WalkieEnum1()
    {
        // FakeWalkie shows the equip and unequip animations, while walkie is the held model; the
        // coroutine never has both active at once.
        FakeWalkie.SetActive(true);
        WalkieAnimObj.Play(talkieequip, 0, 0.0f);
        yield return new WaitForSeconds(0.5f);
        FakeWalkie.SetActive(false);
        walkie.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        text.SetActive(true);
        Tape.Play();
        // waittime is in whole seconds; with waittime 12, the text stays up for 13 s.
        yield return new WaitForSeconds(waittime);
        yield return new WaitForSeconds(1f);
        text.SetActive(false);
        yield return new WaitForSeconds(0.25f);
        walkie.SetActive(false);
        FakeWalkie.SetActive(true);
        WalkieAnimObj.Play(talkiedequip, 0, 0.0f);
        yield return new WaitForSeconds(1f);
        FakeWalkie.SetActive(false);
    }
}
