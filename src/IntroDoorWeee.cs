/*
 * Once the trigger is entered, this starts the Sebby audio and, five seconds later, plays the door
 * animation with its sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroDoorWeee : MonoBehaviour
{
    [SerializeField] Animator Door;
    [SerializeField] string Weee = "Weee";
    public bool alreadyPlayed;
    public AudioSource Sebby;
    public AudioSource Doornoise;

    void Start()
    {
        
    }

    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            // The flag is set before anything plays, so a second trigger entry in the same frame
            // cannot start another coroutine.
            alreadyPlayed = true;
            Sebby.Play();
            StartCoroutine(DoorEnumBlah());
        }

    }
    IEnumerator DoorEnumBlah()
    {
        yield return new WaitForSeconds(5f);
        Door.Play(Weee, 0, 0f);
        Doornoise.Play();
    }
}
