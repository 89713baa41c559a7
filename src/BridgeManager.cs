/*
 * Counts completed steps through AddItBaby. Once exactly two are recorded, Update starts a delay
 * that enables animation after 5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BridgeManager : MonoBehaviour
{
    public int howmanythingiesaredone;

    public GameObject animation;

    public void AddItBaby()
    {
        howmanythingiesaredone = howmanythingiesaredone + 1;
    }

    private void Update()
    {
        // This checks for equality only, so the count has to sit at 2; a third call moves it past
        // the check.
        if (howmanythingiesaredone == 2)
        {
            StartCoroutine(Wabadooooo());
        }
    }

    private IEnumerator Wabadooooo()
    {
        yield return new WaitForSeconds(5f);
        print("it just works");
        animation.SetActive(true);
    }
}
