/*
 * On the first trigger entry, waits timer whole seconds and then activates Thing. alreadyPlayed
 * blocks later entries.
 */
using System.Collections;
using UnityEngine;

public class WaitOn : MonoBehaviour
{
    public GameObject Thing;
    public int timer;
    public bool alreadyPlayed;

    private void OnTriggerEnter()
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
