/*
 * Runs a one-shot ambush when a collider enters the trigger. The elevator opens, and the fake
 * enemy vanishes with an explosion. The player is then swapped out for a 12-second cutscene, after
 * which a second player object, a second canvas and the real enemy are enabled. alreadyPlayed
 * stops later entries from restarting the sequence.
 */
using Steamworks.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AmmoRoomAmbush : MonoBehaviour
{
    public bool alreadyPlayed;
    [SerializeField] private Animator ElevatorDoors;
    [SerializeField] private string elevatoropem = "elevatoropem";
    public GameObject Player;
    public GameObject Player2;
    public GameObject cutsceneobj;

    [SerializeField] private Animator Cutsceeene;
    [SerializeField] private string waaa = "waaa";

    public AudioSource themeson;

    public GameObject canvas1;
    public GameObject canvas2;

    public GameObject Enemy428;

    public AudioSource explosion;
    public GameObject fake428;

    public AudioSource elevatorchime;
    public AudioSource elevatordoors;

    public GameObject blocker;

    /// <summary>
    /// This takes no Collider parameter, so any object entering the trigger starts the sequence,
    /// not only the player.
    /// </summary>
    private void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            alreadyPlayed = true;
            ElevatorDoors.Play(elevatoropem, 0, 0.0f);
            StartCoroutine(JEnum());
        }

    }

    private IEnumerator JEnum()
    {
        themeson.Play();
        elevatordoors.Play();
        elevatorchime.Play();
        yield return new WaitForSeconds(0.5f);
        fake428.SetActive(false);
        blocker.SetActive(true);
        explosion.Play();
        // Player stays disabled from here on, and control continues through Player2 once the
        // cutscene ends.
        Player.SetActive(false);
        cutsceneobj.SetActive(true);
        Cutsceeene.Play(waaa, 0, 0.0f);
        yield return new WaitForSeconds(12f);
        cutsceneobj.SetActive(false);
        Player2.SetActive(true);
        canvas1.SetActive(false);
        canvas2.SetActive(true);
        Enemy428.SetActive(true);
    }
}
