/*
 * On the first trigger entry, runs a timed alarm sequence. At 1 s a sting plays and the white
 * lights give way to red, then speaker lines play at 2 s and 10.5 s. At 41.5 s three grey objects
 * appear, the door state plays from its start with a sound, and the wing 2 and wing 3 door objects
 * are swapped.
 */
using System.Collections;
using UnityEngine;

public class unauthorizedscene : MonoBehaviour
{
    public bool alreadyPlayed;
    public AudioSource dunnnn;
    public AudioSource speaker1;
    public AudioSource speaker2;
    public GameObject whitelights;
    public GameObject redlights;

    [SerializeField] private Animator Door;
    [SerializeField] private string hehoo = "hehoo";

    public GameObject winkyspeaks;
    public GameObject grey1;
    public GameObject grey2;
    public GameObject grey3;
    public GameObject wing2door1;
    public GameObject wing2door2;
    public GameObject wing3door1;
    public GameObject wing3door2;
    public AudioSource noisething;

    private void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            StartCoroutine(waitwait());
            // Set in the same call, so further entries during the 41.5-second sequence start
            // nothing.
            alreadyPlayed = true;
        }
    }

    IEnumerator waitwait()
    {
        yield return new WaitForSeconds(1);

        dunnnn.Play();
        whitelights.SetActive(false);
        redlights.SetActive(true);
        yield return new WaitForSeconds(1);

        speaker1.Play();

        yield return new WaitForSeconds(3);
        winkyspeaks.SetActive(true);

        yield return new WaitForSeconds(5.5f);
        speaker2.Play();

        yield return new WaitForSeconds(31);
        grey1.SetActive(true);
        grey2.SetActive(true);
        grey3.SetActive(true);

        Door.Play(hehoo, 0, 0f);
        noisething.Play();

        wing2door1.SetActive(false);
        wing2door2.SetActive(true);
        wing3door1.SetActive(false);
        wing3door2.SetActive(true);

    }

}
