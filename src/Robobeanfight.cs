/*
 * On the first trigger entry, runs a timed cutscene transition. After a pickup sound and 1.5 s, it
 * plays an explosion, hides the first player and the fake bean, and starts the cutscene. Music
 * follows 2 s later. After 7 more seconds, the second player, the real bean, its objects and the
 * second canvas appear as the cutscene hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Robobeanfight : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject drive;
    public GameObject fakerobobean;
    public GameObject realbean;
    public GameObject whitescreen;

    [SerializeField] private string robobeancutscene = "robobeancutscene";
    public bool alreadyplayed = false;
    public GameObject cutsceneobj;
    [SerializeField] private Animator Cutscene;
    public GameObject canvas1;
    public GameObject canvas2;
    public GameObject music;
    public GameObject rbeanstuff;
    public AudioSource pickup;
    public AudioSource explosion;

    void OnTriggerEnter()
    {
        if (!alreadyplayed)
        {
            // This is set before the coroutine starts, so repeated entries during the 10.5-second
            // sequence cannot start it again.
            alreadyplayed = true;
            StartCoroutine(YayWoo());
        }
    }

    private IEnumerator YayWoo()
    {
        drive.SetActive(false);
        pickup.Play();
        yield return new WaitForSeconds(1.5f);
        explosion.Play();
        canvas1.SetActive(true);
        fakerobobean.SetActive(false);
        whitescreen.SetActive(true);
        cutsceneobj.SetActive(true);
        player1.SetActive(false);
        Cutscene.Play(robobeancutscene, 0, 0f);
        yield return new WaitForSeconds(2f);
        music.SetActive(true);
        yield return new WaitForSeconds(7f);
        player2.SetActive(true);
        realbean.SetActive(true);
        cutsceneobj.SetActive(false);
        canvas2.SetActive(true);
        rbeanstuff.SetActive(true);
    }
}
