/*
 * Plays Jerry's entrance once on trigger entry. It blocks the door, stops the music, swaps Player1
 * for a cutscene camera and starts the camera and Jerry animations. A coroutine then times the
 * sound cues, hands control to Player2, enables the talkie and speaky objects, swaps the gun box
 * for the grab-gun object and finally switches off Jerry's screens and light.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JerryIntro : MonoBehaviour
{
    [SerializeField] Animator CameraAnim;
    [SerializeField] Animator JerryAnim;
    [SerializeField] string JerryIntroCam = "JerryIntroCam";
    [SerializeField] string JerryEntrance = "JerryEntrance";
    public bool alreadyPlayed;
    public GameObject Player1;
    public GameObject Player2;
    public GameObject CutsceneCam;
    public GameObject Jerry;
    public AudioSource Slam;
    public AudioSource EndS;
    public GameObject Music;
    public AudioSource Jerrmove1;
    public AudioSource Jerrmove2;
    public AudioSource Excited;
    public GameObject TalkieScript;
    public GameObject SpeakyScript;
    public GameObject DoorBlockyYipee;
    public AudioSource DidNotMusic;
    public GameObject GUNBOX;
    public GameObject GrabGun;
    public GameObject JerryScreen1;
    public GameObject JerryScreen2;
    public GameObject JerryLight;
    public AudioSource cardboard;
    public GameObject beans;

    void Start()
    {
 
    }

    void OnTriggerEnter()
    {
        // The flag is set first, so re-entering the trigger during the long coroutine does not
        // restart it.
        if(alreadyPlayed == false)
        {
            alreadyPlayed = true;
            DoorBlockyYipee.SetActive(true);
            Music.SetActive(false);
            EndS.Play();
            beans.SetActive(false);
            // Player1 is not re-enabled later; control returns through Player2 once the camera
            // sequence ends.
            Player1.SetActive(false);
            CutsceneCam.SetActive(true);
            Jerry.SetActive(true);
            CameraAnim.Play(JerryIntroCam,0,0f);
            JerryAnim.Play(JerryEntrance, 0, 0f);
            StartCoroutine(JEnum());
        }



    }
    /// <summary>
    /// From the trigger: slam at 0.2 s, sounds at 2.7, 6.7 and 10.7 s, Player2 at 15.2 s, talkie at
    /// 16.2 s, speaky and music at 18.2 s, gun swap at 87.2 s, and screens off at 133.2 s.
    /// </summary>
    IEnumerator JEnum()
    {
        yield return new WaitForSeconds(0.2f);
        Slam.Play();
        yield return new WaitForSeconds(2.5f);
        Jerrmove1.Play();
        yield return new WaitForSeconds(4f);
        Excited.Play();
        yield return new WaitForSeconds(4f);
        Jerrmove2.Play();
        yield return new WaitForSeconds(4.5f);
        CutsceneCam.SetActive(false);
        Player2.SetActive(true);
        yield return new WaitForSeconds(1f);
        TalkieScript.SetActive(true);
        yield return new WaitForSeconds(2f);
        DidNotMusic.Play();
        SpeakyScript.SetActive(true);
        yield return new WaitForSeconds(69f);
        GUNBOX.SetActive(false);
        cardboard.Play();
        GrabGun.SetActive(true);
        yield return new WaitForSeconds(46f);
        JerryScreen1.SetActive(false);
        JerryScreen2.SetActive(false);
        JerryLight.SetActive(false);

    }




}
