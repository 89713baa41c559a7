using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the getup camera animation on scene start. After 15 seconds it swaps the cutscene camera
/// for the player and starts the music.
/// </summary>
public class Level3Start : MonoBehaviour
{
    public AudioSource equipsound;
    [SerializeField] private Animator Camera;
    [SerializeField] string getup = "getup";
    public GameObject cutscenecam;
    public GameObject Player;
    public AudioSource music;


    public bool alreadyPlayed;
    void Start()
    {
        // alreadyPlayed is only checked here, so it must be false in the Inspector for the intro
        // to run.
        if (alreadyPlayed == false)
        {
            StartCoroutine(gogogo());
            Camera.Play(getup, 0, 0f);

        }


    }

    IEnumerator gogogo()
    {
        // 15 seconds is the time the getup animation is given before the player takes control.
        yield return new WaitForSeconds(15);
        cutscenecam.SetActive(false);
        Player.SetActive(true);
        music.Play();
        alreadyPlayed = true;
    }
}
