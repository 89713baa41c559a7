/*
 * Blinks a light by swapping between onlight and offlight once a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlinkLight : MonoBehaviour
{
    public GameObject onlight;
    public GameObject offlight;

    private void Start()
    {
        Blinky();
    }

    private void Blinky()
    {
        StartCoroutine(JEnum());
    }

    private IEnumerator JEnum()
    {
        yield return new WaitForSeconds(1f);
        onlight.SetActive(false);
        offlight.SetActive(true);
        yield return new WaitForSeconds(1f);
        onlight.SetActive(true);
        offlight.SetActive(false);
        // Starting a fresh coroutine at the end repeats the 2-second on/off cycle indefinitely
        // while the object stays active.
        Blinky();
    }
}
