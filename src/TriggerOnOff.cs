/*
 * On start, activates Thing, waits timer whole seconds, then deactivates it, so Thing shows once
 * for a fixed time.
 */
using System.Collections;
using UnityEngine;

public class TriggerOnOff : MonoBehaviour
{
    public GameObject Thing;
    public int timer;
    private void Start()
    {
        StartCoroutine(Killed());
    }
    IEnumerator Killed()
    {
        Thing.SetActive(true);
        yield return new WaitForSeconds(timer);
        Thing.SetActive(false);
    }
}
