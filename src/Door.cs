/*
 * Door that opens once when interacted with. Interact starts a coroutine that turns the door about
 * its local Y axis by openAngle, negated when reverse is set, and returns whether this call
 * started the opening.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using SUPERCharacter;

public class Door : MonoBehaviour, IInteractable
{
    public bool reverse;
    public bool doorOpen;

    public float openAngle = -105f;

    public bool Interact()
    {
        if (!doorOpen)
        {
            StartCoroutine(OpenDoor());
            doorOpen = true;
            return true;
        }
        return false;
    }

    private IEnumerator OpenDoor()
    {
        float alpha = 0.0f;
        float newY = transform.localEulerAngles.y + (reverse ? -openAngle : openAngle);
        while (alpha < 1.0f)
        {
            // Alpha grows by frame time, so the turn lasts about one second, easing in from the
            // current rotation.
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(0.0f, newY, 0.0f), alpha);
            alpha += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        Destroy(this);
        yield return null;
    }
}
