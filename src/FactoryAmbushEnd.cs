/*
 * On Start, hides the old player and canvas and runs JEnum. JEnum hides the blocker and plays the
 * tackle and shot sounds. After 18 seconds it activates the new player, canvas and speech, ends
 * the cutscene, hides blocker2 and triggers ACH_POINTBLANK.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Steamworks.Data;

public class FactoryAmbushEnd : MonoBehaviour
{
    public GameObject blocker;
    public GameObject player;
    public GameObject oldplayer;
    public GameObject oldcanvas;
    public GameObject cutscene;
    public GameObject newcanvas;
    public GameObject speaks;
    public GameObject blocker2;
    public AudioSource tackle;
    public AudioSource pew;

    void Start()
    {
        oldplayer.SetActive(false);
        oldcanvas.SetActive(false);
        StartCoroutine(JEnum());
    }

    IEnumerator JEnum()
    {
        blocker.SetActive(false);
        tackle.Play();
        pew.Play();
        // The new player stays inactive for these 18 seconds, so no player is active during the
        // cutscene.
        yield return new WaitForSeconds(18f);
        player.SetActive(true);
        newcanvas.SetActive(true);
        speaks.SetActive(true);
        cutscene.SetActive(false);
        blocker2.SetActive(false);
        var achievement = new Achievement("ACH_POINTBLANK");
        achievement.Trigger();
    }
}
