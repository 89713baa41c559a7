/*
 * Drives a two-step gun machine through repeated trigger entries. The first entry shows the
 * animated guns, plays the insert clip, blocks the door and starts FixEnum, which plays the
 * machine sound at 4s and re-arms the trigger at 14s. The second entry swaps in the real gun,
 * enables WeaponSelect on the Canvas, shows both slots, hides the shotgun, plays the info card,
 * enables the next trigger and unlocks a Steam achievement.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;
using Steamworks.Data;

public class FixGun : MonoBehaviour
{

    [SerializeField]
    private Animator MachineAnimator;
    [SerializeField]
    private string InsertGun = "InsertGun";
    [SerializeField]
    private Animator InfoCard;
    [SerializeField]
    private string infos = "infos";
    public bool firstdone;
    public bool alreadyPlayed;
    public GameObject animgun1;
    public GameObject animgun2;
    public GameObject realgun;
    public GameObject slot1;
    public GameObject slot2;
    public GameObject shotty;
    public GameObject Canvas;
    private WeaponSelect script;
    public AudioSource brrr;
    public AudioSource holster;
    public GameObject trigger;
    public GameObject doorblock;

    void Start()
    {
    
    }

    void OnTriggerEnter()
    {
      
      // alreadyPlayed locks the trigger while the machine works; firstdone picks the step, and
      // after the second step nothing clears the lock.
      if (!alreadyPlayed)
        {
        if (!firstdone)
        {
            StartCoroutine(FixEnum());
            animgun1.SetActive(true);
            animgun2.SetActive(true);
            MachineAnimator.Play(InsertGun, 0, 0.0f);
            firstdone = true;
            alreadyPlayed = true;
            doorblock.SetActive(true);
        }
        else if (firstdone)
                {
                    holster.Play();
                    animgun2.SetActive(false);
                    realgun.SetActive(true);
                    alreadyPlayed = true;
                    script = Canvas.GetComponent<WeaponSelect>();
                    script.enabled = true;
                    slot1.SetActive(true);
                    slot2.SetActive(true);
                    shotty.SetActive(false);
                    InfoCard.Play(infos, 0, 0.0f);
                    trigger.SetActive(true);
                    Steamworks.Data.Achievement achievement = new Steamworks.Data.Achievement("ACH_FITTED");
                    achievement.Trigger(true);
                }
        }  
    }

    System.Collections.IEnumerator FixEnum()
    {
        yield return new WaitForSeconds(4);
        brrr.Play();
        yield return new WaitForSeconds(10);
        alreadyPlayed = false;
    }
}
