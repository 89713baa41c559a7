/*
 * Shows a timed series of on-screen messages with a beep for each, starting as soon as the
 * component starts. Each message object is enabled as the previous one is hidden, so only one
 * shows at a time. After comm10, a beep-only pause comes before comm16 is shown and then hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JerryMission : MonoBehaviour
{
    public GameObject comm1;
    public GameObject comm2;
    public GameObject comm3;
    public GameObject comm4;
    public GameObject comm5;
    public GameObject comm6;
    public GameObject comm7;
    public GameObject comm8;
    public GameObject comm9;
    public GameObject comm10;
    public GameObject comm11;
    public GameObject comm12;
    public GameObject comm13;
    public GameObject comm14;
    public GameObject comm15;
    public GameObject comm16;
    

    public AudioSource beep;

    public bool alreadyPlayed;

    /// <summary>
    /// Start runs once per component, so the flag only matters if alreadyPlayed is already ticked
    /// in the Inspector. In that case nothing plays.
    /// </summary>
    void Start()
    {
        if (alreadyPlayed == false)
        {
            alreadyPlayed = true;
            StartCoroutine(ComEnum());
        }


    }
    /// <summary>
    /// Cumulative times: comm1 at 1 s, comm2 at 5 s, comm3 at 8 s, comm4 at 12 s, comm5 at 14 s,
    /// comm6 at 18 s, comm7 at 21 s, comm8 at 24 s, comm9 at 27 s, comm10 at 29 s, comm16 from 34 s
    /// to 37 s.
    /// </summary>
    IEnumerator ComEnum()
    {
        yield return new WaitForSeconds(1f);
        beep.Play();
        comm1.SetActive(true);
        yield return new WaitForSeconds(4f);
        beep.Play();
        comm1.SetActive(false);
        comm2.SetActive(true);
        yield return new WaitForSeconds(3f);
        beep.Play();
        comm2.SetActive(false);
        comm3.SetActive(true);
        yield return new WaitForSeconds(4f);
        beep.Play();
        comm3.SetActive(false);
        comm4.SetActive(true);
        yield return new WaitForSeconds(2f);
        beep.Play();
        comm4.SetActive(false);
        comm5.SetActive(true);
        yield return new WaitForSeconds(4f);
        beep.Play();
        comm5.SetActive(false);
        comm6.SetActive(true);
        yield return new WaitForSeconds(3f);
        beep.Play();
        comm6.SetActive(false);
        comm7.SetActive(true);
        yield return new WaitForSeconds(3f);
        beep.Play();
        comm7.SetActive(false);
        comm8.SetActive(true);
        yield return new WaitForSeconds(3f);
        beep.Play();
        comm8.SetActive(false);
        comm9.SetActive(true);
        yield return new WaitForSeconds(2f);
        beep.Play();
        comm9.SetActive(false);
        comm10.SetActive(true);
        yield return new WaitForSeconds(3f);
        // Here the hide comes before the beep and nothing new appears, giving a two-second gap
        // with an empty screen.
        comm10.SetActive(false);
        beep.Play();
        yield return new WaitForSeconds(2f);
        beep.Play();
        comm16.SetActive(true);
        yield return new WaitForSeconds(3f);
        beep.Play();
        comm16.SetActive(false);











    }




}
