/*
 * Stages a scripted boss sequence on the first trigger entry by swapping between three player
 * objects and two cutscene objects. Entry hides Player1, shows the first cutscene with its sounds
 * and starts JEnum. At 15.6s JEnum hands control to Player2, activates the enemy and closes the
 * door; at 85.6s it removes the enemy and shows the second cutscene with a flash; at 130.6s it
 * unlocks a Steam achievement, gives control to Player3, enables the follow-on triggers and
 * reopens the door.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;
using Steamworks.Data;

public class FourTwoEightAttack : MonoBehaviour
{
    [SerializeField]
    private Animator CutsceneModel;
    [SerializeField]
    private string Attack = "428Attack";
    [SerializeField]
    private Animator CutsceneModel2;
    [SerializeField]
    private string gunbreak = "gunbreak";
    [SerializeField]
    private Animator closingdoor;
    [SerializeField]
    private string cloer = "cloer";
    [SerializeField]
    private string opoer = "opoer";
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Cutscene;
    public GameObject Cutscene2;
    public GameObject flash;
    public AudioSource contention1;
    public AudioSource contention2;
    public AudioSource dundun;
    public AudioSource explosion;
    public AudioSource gunshot;
    public GameObject JerryTrigger;
    public GameObject ShotgunTrigger;
    public GameObject ElvTrigger1;
    public GameObject ElvTrigger2;
    public GameObject Enemy428;
    public GameObject thedoor;
    public GameObject otherdoor;
    public bool alreadyPlayed;
    public GameObject talkie;

    void Start()
    {

    }

    void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            // Set first so only one entry runs the sequence; nothing here resets it.
            alreadyPlayed = true;
            otherdoor.SetActive(true);
            Player1.SetActive(false);
            Cutscene.SetActive(true);
            explosion.Play();
            CutsceneModel.Play(Attack, 0, 0.0f);
            contention1.Play();
            dundun.Play();
            StartCoroutine(JEnum());
        }
    }

    System.Collections.IEnumerator JEnum()
    {
        yield return new WaitForSeconds(15.6f);
        Cutscene.SetActive(false);
        Player2.SetActive(true);
        contention2.Play();
        Enemy428.SetActive(true);
        thedoor.SetActive(true);
        closingdoor.Play(cloer, 0, 0.0f);
        // The fight phase lasts a fixed 70s; the enemy is deactivated on this timer, not by its
        // health.
        yield return new WaitForSeconds(70);
        thedoor.SetActive(false);
        flash.SetActive(true);
        Enemy428.SetActive(false);
        Player2.SetActive(false);
        Cutscene2.SetActive(true);
        gunshot.Play();
        CutsceneModel2.Play(gunbreak, 0, 0.0f);
        yield return new WaitForSeconds(45);
        Steamworks.Data.Achievement achievement = new Steamworks.Data.Achievement("ACH_CLONECONTENTION");
        achievement.Trigger(true);
        Cutscene2.SetActive(false);
        Player3.SetActive(true);
        flash.SetActive(false);
        JerryTrigger.SetActive(true);
        ShotgunTrigger.SetActive(true);
        ElvTrigger1.SetActive(true);
        ElvTrigger2.SetActive(true);
        // Reopens through the same animator that closed the door, now with the open clip.
        closingdoor.Play(opoer, 0, 0.0f);
        talkie.SetActive(true);
    }
}
