/*
 * On the first trigger entry, plays the card animation and sound. It then shows CardObj for two
 * seconds and, two seconds after that, opens the door with its animation and sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KeyCard : MonoBehaviour
{
    [SerializeField] private Animator Card;
    [SerializeField] string qwwwwweeeep = "qwwwwweeeep";
    [SerializeField] private Animator Door;
    [SerializeField] string goopa = "goopa";

    public GameObject CardObj;

    public bool alreadyPlayed;
    public AudioSource Sound;
    public AudioSource Sound2;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            Card.Play(qwwwwweeeep, 0, 0f);
            Sound.Play();
            alreadyPlayed = true;
            // The coroutine runs for about 4 seconds in total: 2 with the card shown and 2 more
            // before the door plays.
            StartCoroutine(CardNume());
        }
    }

    IEnumerator CardNume()
    {
        CardObj.SetActive(true);
        yield return new WaitForSeconds(2);
        CardObj.SetActive(false);
        yield return new WaitForSeconds(2);
        Door.Play(goopa, 0, 0f);
        Sound2.Play();
    }
}
