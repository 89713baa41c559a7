/*
 * Runs a lift ride once, when any collider first enters the trigger. DingEnum closes the lift
 * walls and the first door with a sound. After 4 seconds it hides Area1 and starts the rise
 * animation and lift noise. After 40 more seconds it opens the second door, and 2 seconds later it
 * removes Doorway and shows Hallway.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FactoryLift : MonoBehaviour
{
    public bool alreadyPlayed;
    public GameObject Area1;
    public GameObject Hallway;
    public GameObject Doorway;
    [SerializeField]
    private Animator LiftWalls;
    [SerializeField]
    private Animator Lift;
    [SerializeField]
    private string DoorClose = "DoorClose";
    [SerializeField]
    private string LiftRise = "LiftRise";
    [SerializeField]
    private string FirstClose = "FirstClose";
    [SerializeField]
    private string SecondOpen = "SecondOpen";
    public AudioSource doorshut;
    public AudioSource liftnoise;

    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            alreadyPlayed = true;
            StartCoroutine(DingEnum());
        }
    }

    IEnumerator DingEnum()
    {
        // Both animators restart their named states from time 0 on layer 0.
        LiftWalls.Play(DoorClose, 0, 0f);
        Lift.Play(FirstClose, 0, 0f);
        doorshut.Play();
        yield return new WaitForSeconds(4f);
        // Area1 is hidden only after the doors have had 4 seconds to close.
        Area1.SetActive(false);
        liftnoise.Play();
        // Playing LiftRise on the same animator and layer replaces the DoorClose state.
        LiftWalls.Play(LiftRise, 0, 0f);
        yield return new WaitForSeconds(40f);
        Lift.Play(SecondOpen, 0, 0f);
        yield return new WaitForSeconds(2f);
        Doorway.SetActive(false);
        Hallway.SetActive(true);
    }
}
