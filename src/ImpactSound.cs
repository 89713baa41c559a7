/*
 * Plays a light or hard impact sound on collision depending on relative speed, with wait blocking
 * any new sound for 0.2s after each one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ImpactSound : MonoBehaviour
{
    public AudioSource lightimpact;
    public AudioSource hardimpact;
    public bool wait;

    void OnCollisionEnter(Collision collision)
    {
        if (!wait)
        {
            // A hit faster than 10 plays only the hard sound.
            if (collision.relativeVelocity.magnitude > 3 && collision.relativeVelocity.magnitude <= 10)
            {
                // Speeds of 3 or below play nothing; for example 5 plays the light sound and 12
                // the hard one.
                StartCoroutine(LightEnum());
            }
            if (collision.relativeVelocity.magnitude > 10)
            {
                StartCoroutine(HardEnum());
            }
        }
    }

    private System.Collections.IEnumerator LightEnum()
    {  
        lightimpact.Play();
        // wait is set in the same frame as Play, so the 0.2s cooldown starts immediately.
        wait = true;
        yield return new WaitForSeconds(0.2f);
        wait = false;
    }

    private System.Collections.IEnumerator HardEnum()
    {
        hardimpact.Play();
        wait = true;
        yield return new WaitForSeconds(0.2f);
        wait = false;
    }
}
