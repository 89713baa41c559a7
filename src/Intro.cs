/*
 * Plays a two-speaker intro once when the trigger is first entered. The second speaker's detail
 * object, a sting and their speech follow on a fixed timer, and the door animation plays at the
 * end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Intro : MonoBehaviour
{
    [SerializeField] string OpeningDoorOpen = "OpeningDoorOpen";
    public bool alreadyPlayed;
    public AudioSource OwinkaSpeech;
    public AudioSource SebbySpeech;
    public AudioSource Dun;
    public AudioSource squeak;
    public GameObject OwinkaDetail;
    public GameObject SebbyDetail;

    [SerializeField] Animator door;
    void Start()
    {

    }
    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            OwinkaSpeech.Play();
            StartCoroutine(IntroEnum());
            alreadyPlayed = true;
        }

    }
    /// <summary>
    /// The speaker swap happens at 29 s, the second speech at 31 s, and the door at 96 s (29 + 2 +
    /// 65). Changing any wait shifts every later step.
    /// </summary>
    IEnumerator IntroEnum()
    {
        yield return new WaitForSeconds(29f);
        OwinkaDetail.SetActive(false);
        SebbyDetail.SetActive(true);
        Dun.Play();
        yield return new WaitForSeconds(2f);
        SebbySpeech.Play();
        yield return new WaitForSeconds(65f);
        squeak.Play();
        // Layer 0 and normalized time 0 make the door state restart from its first frame.
        door.Play(OpeningDoorOpen,0,0f);
    }
}
