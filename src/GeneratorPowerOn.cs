/*
 * One-time generator activation: the first trigger entry enables jerry1 and the door trigger,
 * pulls the lever with its sound and starts Waity. Three seconds later Waity starts the hum and
 * spin animation and swaps the plain light for the green one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GeneratorPowerOn : MonoBehaviour
{

    [SerializeField]
    private Animator Lever;
    [SerializeField]
    private string leverpull = "leverpull";
    [SerializeField]
    private Animator generator;
    [SerializeField]
    private string generatorspin = "generatorspin";
    public AudioSource hum;
    public bool alreadyPlayed;
    public GameObject light;
    public GameObject lightgreen;
    public AudioSource leversound;
    public GameObject jerry1;
    public GameObject doortrigger;

    void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            jerry1.SetActive(true);
            doortrigger.SetActive(true);
            Lever.Play(leverpull, 0, 0.0f);
            leversound.Play();
            // Set before the coroutine starts so entries during the next 3s do not restart it.
            alreadyPlayed = true;
            StartCoroutine(Waity());
        }
    }

    private System.Collections.IEnumerator Waity()
    {
        yield return new WaitForSeconds(3);
        hum.Play();
        generator.Play(generatorspin, 0, 0.0f);
        light.SetActive(false);
        lightgreen.SetActive(true);
    }
}
