/*
 * Plays a long cutscene once on trigger entry. It swaps the player for a cutscene object, plays
 * five voice lines with fades and a tase effect, then triggers a Steam achievement and loads the
 * next scene in build order. Control moves between the cutscene camera and player2 partway
 * through, and the camera is turned back on for the ending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Steamworks.Data;

public class JerryOneIntro : MonoBehaviour
{
    [SerializeField] string HelloJauy = "HelloJauy";
    public GameObject player;
    public GameObject player2;
    public GameObject cutsceneobject;
    public GameObject camera;
    [SerializeField] Animator Cutscene;
    public bool alreadyplayed;
    public GameObject wind;
    public GameObject door;
    public AudioSource line1;
    public AudioSource line2;
    public AudioSource line3;
    public AudioSource line4;
    public AudioSource line5;
    public GameObject winkyspeaks;
    public GameObject whitefade;
    public GameObject blackscreen;
    public AudioSource tase;
    public GameObject ambience;
    public AudioSource music;
    private void OnTriggerEnter()
    {
        if (alreadyplayed == false)
        {
            // The flag is set before the coroutine starts, so a second trigger entry during the
            // cutscene is ignored.
            alreadyplayed = true;
            StartCoroutine(YayWoo());
        }

    }
    /// <summary>
    /// Cumulative times: line1 at 5 s, player2 at 14 s, line2 at 16 s, line3 at 33 s, line4 at 52
    /// s, the speaking object at 78 s, tase and white fade at 96 s, line5 at 106 s, black screen at
    /// 109.2 s, scene change at 123.2 s.
    /// </summary>
    IEnumerator YayWoo()
    {
        player.SetActive(false);
        door.SetActive(false);
        cutsceneobject.SetActive(true);
        wind.SetActive(false);
        Cutscene.Play(HelloJauy, 0, 0);
        yield return new WaitForSeconds(5f);
        line1.Play();
        yield return new WaitForSeconds(9f);
        player2.SetActive(true);
        camera.SetActive(false);
        yield return new WaitForSeconds(2f);
        line2.Play();
        yield return new WaitForSeconds(17f);
        line3.Play();
        yield return new WaitForSeconds(19f);
        line4.Play();
        yield return new WaitForSeconds(26f);
        winkyspeaks.SetActive(true);
        yield return new WaitForSeconds(18f);
        music.Play();
        tase.Play();
        camera.SetActive(true);
        player2.SetActive(false);
        whitefade.SetActive(true);
        yield return new WaitForSeconds(10f);
        line5.Play();
        yield return new WaitForSeconds(3.2f);
        camera.SetActive(false);
        blackscreen.SetActive(true);
        ambience.SetActive(false);
        tase.Play();
        yield return new WaitForSeconds(14);
        // Uses Steamworks.Data.Achievement with the API name ACH_ADMIRER and triggers it just
        // before the scene changes.
        Achievement ACH_ADMIRER = new Achievement("ACH_ADMIRER");
        ACH_ADMIRER.Trigger(true);
        // Loads the scene one after the current one in the build settings, for example index 4
        // after index 3.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        



    }

}
