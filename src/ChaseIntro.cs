/*
 * On the first trigger entry by any collider, shows Blocker, plays a speech and starts BattEnum.
 * The coroutine plays a second audio clip after 21 seconds, animates both doors with their sounds
 * 4 seconds later, and activates BEANS 1 second after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChaseIntro : MonoBehaviour
{
    [SerializeField]
    private Animator Door;
    [SerializeField]
    private Animator Door2;
    [SerializeField]
    private string DoorBmmm = "DoorBmmm";
    [SerializeField]
    private string DoorBmmm2 = "DoorBmmm2";
    public AudioSource SebbySpeech;
    public GameObject Blocker;
    public AudioSource doornoise;
    public AudioSource doornoise2;
    public AudioSource Sebellion;
    public GameObject BEANS;
    public GameObject thatdoor;
    public bool alreadyPlayed;

    void Start()
    {

    }

    void OnTriggerEnter()
    {
        // The flag keeps later entries from restarting the 26-second sequence.
        if (alreadyPlayed == false)
        {
            Blocker.SetActive(true);
            SebbySpeech.Play();
            alreadyPlayed = true;
            StartCoroutine(BattEnum());
        }
    }

    IEnumerator BattEnum()
    {
        yield return new WaitForSeconds(21f);
        Sebellion.Play();
        yield return new WaitForSeconds(4f);
        Door.Play(DoorBmmm, 0, 0f);
        Door2.Play(DoorBmmm2, 0, 0f);
        doornoise.Play();
        doornoise2.Play();
        yield return new WaitForSeconds(1f);
        BEANS.SetActive(true);
    }
}
