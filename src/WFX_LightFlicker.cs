/*
 * Flickers the attached Light by toggling it on and off, holding each state for about time
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour {
    public float time = 0.05f;
    private float timer;

    void Start() {
        timer = time;
        StartCoroutine("Flicker");
    }

    IEnumerator Flicker() {
        while (true) {
            GetComponent<Light>().enabled = !GetComponent<Light>().enabled;
            // The timer counts down by frame time, so each state lasts at least one frame; at 60
            // fps the default 0.05 s is about three frames.
            do {
                timer -= Time.deltaTime;
                yield return null;
            } while(timer > 0);
            timer = time;
        }
    }
}
