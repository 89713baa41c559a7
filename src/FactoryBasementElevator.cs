/*
 * Runs an elevator countdown once, when any collider first enters the trigger. DingEnum swaps each
 * fake light for its real light with a ding at 70, 98, 126 and 154 seconds. At 157 seconds it
 * plays the door sound, replaces FakeStuff with LiftStuff and starts the DoorOpen animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FactoryBasementElevator : MonoBehaviour
{
    public bool alreadyPlayed;
    public AudioSource ding;
    public GameObject fakelight1;
    public GameObject fakelight2;
    public GameObject fakelight3;
    public GameObject fakelight4;
    public GameObject reallight1;
    public GameObject reallight2;
    public GameObject reallight3;
    public GameObject reallight4;
    public GameObject LiftStuff;
    public GameObject FakeStuff;
    [SerializeField]
    private string DoorOpen = "DoorOpen";
    [SerializeField]
    private Animator Door;
    public AudioSource doornoise;

    void OnTriggerEnter()
    {
        // The flag is set before the coroutine starts, so re-entering during the wait of over two
        // minutes cannot start a second countdown.
        if (alreadyPlayed == false)
        {
            alreadyPlayed = true;
            StartCoroutine(DingEnum());
        }
    }

    IEnumerator DingEnum()
    {
        yield return new WaitForSeconds(70f);
        fakelight1.SetActive(false);
        reallight1.SetActive(true);
        ding.Play();
        yield return new WaitForSeconds(28f);
        fakelight2.SetActive(false);
        reallight2.SetActive(true);
        ding.Play();
        yield return new WaitForSeconds(28f);
        fakelight3.SetActive(false);
        reallight3.SetActive(true);
        ding.Play();
        yield return new WaitForSeconds(28f);
        fakelight4.SetActive(false);
        reallight4.SetActive(true);
        ding.Play();
        yield return new WaitForSeconds(3f);
        doornoise.Play();
        LiftStuff.SetActive(true);
        FakeStuff.SetActive(false);
        // Play with normalized time 0 restarts DoorOpen from its first frame on layer 0.
        Door.Play(DoorOpen, 0, 0f);
    }
}
