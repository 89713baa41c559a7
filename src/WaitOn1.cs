/*
 * Activates Thing after timer whole seconds, started from Start. If alreadyPlayed is already
 * ticked in the Inspector, nothing happens.
 */
using System.Collections;
using UnityEngine;

public class WaitOn1 : MonoBehaviour
{
    public GameObject Thing;
    public int timer;
    public bool alreadyPlayed;

    private void Start()
    {
        if (!alreadyPlayed)
        {
            StartCoroutine(Killed());
            alreadyPlayed = true;
        }
    }

    IEnumerator Killed()
    {
        yield return new WaitForSeconds(timer);
        Thing.SetActive(true);
    }
}
