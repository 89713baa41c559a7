/*
 * On the first trigger entry, plays the equip sound, hides the floor walkie and shows the animated
 * one playing WalkieEquip from the start. One second later the real walkie replaces it. Two
 * seconds after that, the low-battery indicator blinks three times, on for 0.5 s and off for 0.5
 * s, with a beep each time. Trigger2 then switches on about six seconds after pickup.
 */
using System.Collections;
using UnityEngine;

public class WalkieGrab : MonoBehaviour
{
    [SerializeField] private Animator Fakey; // Animator
    [SerializeField] private string WalkieEquip = "WalkieEquip"; // Animation to play
    public AudioSource equipsound;
    public GameObject FloorWalkie;
    public GameObject AnimWalkie;
    public GameObject RealWalkie;
    public GameObject Trigger2;
    public GameObject lowbattery;
    public AudioSource beepsound;

    public bool alreadyPlayed;
    private void Start()
    {

    }

    private void OnTriggerEnter()
    {
        if(!alreadyPlayed)
        {
            equipsound.Play();
            FloorWalkie.SetActive(false);
            AnimWalkie.SetActive(true);
            Fakey.Play(WalkieEquip, 0, 0f);
            // Set before the coroutine starts, so entries during the six-second sequence are
            // ignored.
            alreadyPlayed = true;
            StartCoroutine(WalkieEnum());
        }
    }
    
    IEnumerator WalkieEnum()
    {
        yield return new WaitForSeconds(1f);
        AnimWalkie.SetActive(false);
        RealWalkie.SetActive(true);
        yield return new WaitForSeconds(2f);

        lowbattery.SetActive(true);
        beepsound.Play();
        yield return new WaitForSeconds(0.5f);
        lowbattery.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        lowbattery.SetActive(true);
        beepsound.Play();
        yield return new WaitForSeconds(0.5f);
        lowbattery.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        lowbattery.SetActive(true);
        beepsound.Play();
        yield return new WaitForSeconds(0.5f);
        lowbattery.SetActive(false);
        yield return new WaitForSeconds(0.5f);

        Trigger2.SetActive(true);
    }
}
