/*
 * Plays the wake-up cutscene from Start. It times the walkie sound, the flicker object and the
 * speech, then hands control to the player, and finally opens the door with its sound before
 * enabling the ambience.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JerryOneWakeup : MonoBehaviour
{
    [SerializeField] Animator cutscene;
    [SerializeField] Animator door;
    [SerializeField] string wakeup = "wakeup";
    [SerializeField] string openn = "openn";
    public AudioSource walkiefreakout;
    public AudioSource speaky;
    public GameObject thisthing;
    public GameObject player;
    public GameObject ambience;
    public AudioSource opensound;
    public GameObject flicka;

    void Start()
    {
        StartCoroutine(Enum());
    }

    /// <summary>
    /// Cumulative times: walkie sound at 3 s, speech at 6 s, player enabled and cutscene object
    /// hidden at 23 s, door at 58 s, ambience at 58.15 s.
    /// </summary>
    IEnumerator Enum()
    {
        cutscene.Play(wakeup, 0, 0f);
        yield return new WaitForSeconds(3f);
        walkiefreakout.Play();
        flicka.SetActive(true);
        yield return new WaitForSeconds(3f);
        speaky.Play();
        yield return new WaitForSeconds(17f);
        player.SetActive(true);
        thisthing.SetActive(false);
        yield return new WaitForSeconds(35f);
        door.Play(openn,0,0f);
        opensound.Play();
        yield return new WaitForSeconds(0.15f);
        ambience.SetActive(true);
    }


}
