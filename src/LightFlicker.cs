using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Alternates two lights, with a random hold between 0.1 and 1 second on each state. This repeats
/// until istrue is cleared.
/// </summary>
public class LightFlicker : MonoBehaviour
{
    public float randomNumber;
    public float FlickerWait;
    public GameObject light1;
    public GameObject light2;
    public bool istrue = true;

    void Start()
    {
        // This value is overwritten inside the loop before any wait uses it.
        FlickerWait = randomNumber;
        StartCoroutine(gogogowinka());
    }

    IEnumerator gogogowinka()
    {
        // istrue is only checked at the top of each full on/off cycle, so clearing it stops the
        // loop after the current cycle.
        while (istrue == true)
        {
            light1.SetActive(true);
            light2.SetActive(false);
            // Every hold gets a fresh random duration, so the flicker never settles into a fixed
            // rhythm.
            randomNumber = Random.Range(0.1f, 1f);
            FlickerWait = randomNumber;
            yield return new WaitForSeconds(FlickerWait);
            light1.SetActive(false);
            light2.SetActive(true);
            randomNumber = Random.Range(0.1f, 1f);
            FlickerWait = randomNumber;
            yield return new WaitForSeconds(FlickerWait);
        }
    }
}
