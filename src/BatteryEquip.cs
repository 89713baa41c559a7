/*
 * Handles picking up a battery. On the first trigger entry it plays the equip sound and hides the
 * battery. A coroutine then shows White with a buzz for 5 s and shows FindMe for 5 s between two
 * beeps. The construction door opens 2 s later, 13 s after pickup.
 */
using Steamworks.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BatteryEquip : MonoBehaviour
{
    [SerializeField] private Animator Door;
    [SerializeField] private string ConstructionDoorOpen = "ConstructionDoorOpen";
    public AudioSource equipsound;
    public GameObject Battery;

    public GameObject FindMe;
    public GameObject White;
    public AudioSource beepsound;
    public AudioSource bzzzz;

    public AudioSource doornoise;

    public bool alreadyPlayed;

    private void Start()
    {
    }

    /// <summary>
    /// Any collider counts here, since no Collider parameter is taken.
    /// </summary>
    private void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            equipsound.Play();
            Battery.SetActive(false);
            alreadyPlayed = true;
            StartCoroutine(BattEnum());
        }
    }

    private IEnumerator BattEnum()
    {
        yield return new WaitForSeconds(1f);
        bzzzz.Play();
        White.SetActive(true);
        yield return new WaitForSeconds(5f);
        White.SetActive(false);
        FindMe.SetActive(true);
        beepsound.Play();
        yield return new WaitForSeconds(5f);
        FindMe.SetActive(false);
        beepsound.Play();
        yield return new WaitForSeconds(2f);
        Door.Play(ConstructionDoorOpen, 0, 0.0f);
        doornoise.Play();
    }
}
