/*
 * Plays a fixed, timed alarm sequence as soon as the scene starts. Start launches BattEnum, which
 * switches from white to red lighting with music and enables six enemy waves in turn. It then
 * removes them, plays a speech, a head rumble and a conversation, and finally restores white light
 * and opens the door. Only the hard-coded waits drive it.
 */
using System.Collections;
using System.Collections.Generic;
using Steamworks.Data;
using UnityEngine;

public class AlarmFight : MonoBehaviour
{
    [SerializeField] private Animator playerhead;
    [SerializeField] private string rumble = "rumble";

    [SerializeField] private Animator door1;
    [SerializeField] private string openit = "openit";

    public AudioSource dooropening;
    public AudioSource music;
    public AudioSource PowerDown;
    public AudioSource LightsOn;

    public GameObject WhiteLight;
    public GameObject RedLight;

    public GameObject Wave1;
    public GameObject Wave2;
    public GameObject Wave3;
    public GameObject Wave4;
    public GameObject Wave5;
    public GameObject Wave6;

    public GameObject convo;

    public AudioSource sebbyspeech;
    public AudioSource music2;

    void Start()
    {
        StartCoroutine(BattEnum());

    }
      private IEnumerator BattEnum()
    {
    // Timeline from Start: power-down at 6 s, waves at 13, 23, 38, 53, 63 and 73 s, and all waves
    // removed at 83 s. The speech follows at 88 s, the rumble at 109, convo at 117, lights back at
    // 188 and the door at 190 s.
    yield return new WaitForSeconds(6f);
    PowerDown.Play();
    WhiteLight.SetActive(false);
    RedLight.SetActive(true);
    music.Play();
    yield return new WaitForSeconds(7f);
    Wave1.SetActive(true);
    yield return new WaitForSeconds(10f);
    Wave2.SetActive(true);
    yield return new WaitForSeconds(15f);
    Wave3.SetActive(true);
    yield return new WaitForSeconds(15f);
    Wave4.SetActive(true);
    yield return new WaitForSeconds(10f);
    Wave5.SetActive(true);
    yield return new WaitForSeconds(10f);
    Wave6.SetActive(true);
    yield return new WaitForSeconds(10f);
    // The waves are removed on the timer alone, not when their enemies are defeated.
    Wave1.SetActive(false);
    Wave2.SetActive(false);
    Wave3.SetActive(false);
    Wave4.SetActive(false);
    Wave5.SetActive(false);
    Wave6.SetActive(false);
    yield return new WaitForSeconds(5f);
    sebbyspeech.Play();
    yield return new WaitForSeconds(21f);
    // Layer 0 and normalized time 0 restart the state from its first frame, even if it has already
    // played.
    playerhead.Play(rumble, 0, 0.0f);
    yield return new WaitForSeconds(8f);
    convo.SetActive(true);
    yield return new WaitForSeconds(71f);
    LightsOn.Play();
    WhiteLight.SetActive(true);
    RedLight.SetActive(false);
    music2.Play();
    yield return new WaitForSeconds(2f);
    door1.Play(openit, 0, 0.0f);
    dooropening.Play();
    }
}
