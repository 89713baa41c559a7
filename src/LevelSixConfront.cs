using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs a one-time scripted confrontation when something enters the trigger. It lowers the door,
/// plays the communicator speeches and switches the lighting to red. It then releases gas, fades to
/// black, removes the player and canvas, and loads the next scene in build order. The whole
/// sequence takes about 136.8 seconds of waits.
/// </summary>
public class LevelSixConfront : MonoBehaviour
{
    public bool alreadyPlayed;
    public AudioSource placedown;
    public AudioSource loadingnoise;
    public AudioSource owinkaspeech;
    public AudioSource sebinkaspeech;
    public GameObject communicator;
    public GameObject orangeglow;
    public GameObject redglow;
    public GameObject whitelights;
    public GameObject redlights;
    public GameObject winkyscreen;
    [SerializeField] private Animator door;
    [SerializeField] string down = "down";
    public GameObject gas;
    public AudioSource gyasnoise;
    public AudioSource sebfinalspeech;
    public AudioSource music2;
    public AudioSource coughing;
    public AudioSource wakeup;
    public GameObject blackscreen;
    public GameObject blackcam;
    public GameObject player;
    public GameObject canvas;
    public AudioSource fall;
    public GameObject ambience;
    public AudioSource drag;


    /// <summary>
    /// alreadyPlayed stops a second entry from starting an overlapping copy of the sequence.
    /// </summary>
    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            StartCoroutine(WalkieEnum1());
            alreadyPlayed = true;
        }
    }

    IEnumerator WalkieEnum1()
    {
        door.Play(down, 0, 0f);
        communicator.SetActive(true);
        placedown.Play();
        yield return new WaitForSeconds(1f);
        loadingnoise.Play();
        orangeglow.SetActive(true);
        yield return new WaitForSeconds(3);
        winkyscreen.SetActive(true);
        // Both speech sources start on the same frame, so they play together.
        owinkaspeech.Play();
        sebinkaspeech.Play();
        // After the 29.8 second wait the lighting changes from orange and white to red.
        yield return new WaitForSeconds(29.8f);
        orangeglow.SetActive(false);
        redglow.SetActive(true);
        whitelights.SetActive(false);
        redlights.SetActive(true);
        // sebfinalspeech starts 36 seconds after the lights turn red.
        yield return new WaitForSeconds(36);
        sebfinalspeech.Play();
        yield return new WaitForSeconds(10);
        // The gas, its noise and the second music start together.
        gas.SetActive(true);
        gyasnoise.Play();
        music2.Play();
        yield return new WaitForSeconds(15);
        coughing.Play();
        yield return new WaitForSeconds(3);
        wakeup.Play();
        yield return new WaitForSeconds(7);
        blackscreen.SetActive(true);
        yield return new WaitForSeconds(5);
        // The player, canvas and ambience are turned off and a separate black camera takes over
        // before the fall and drag sounds.
        player.SetActive(false);
        canvas.SetActive(false);
        blackcam.SetActive(true);
        ambience.SetActive(false);
        fall.Play();
        yield return new WaitForSeconds(5);
        drag.Play();
        yield return new WaitForSeconds(22);
        // The next build index must exist in the build settings for this load to succeed.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
