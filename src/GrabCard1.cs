/*
 * Plays a keycard pickup once on trigger entry: a sound, the card shown with its animation for 2s,
 * then after another 1.44s gotcard2 is set on the KeyCardsManager attached to Manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrabCard1 : MonoBehaviour
{
    public GameObject Manager;
    public AudioSource sound;
    public GameObject CardObj;
    public bool alreadyPlayed;
    [SerializeField]
    private Animator Card;
    [SerializeField]
    private string AnimationToPlay = "typehere";

    void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            StartCoroutine(CardNume());
            alreadyPlayed = true;
        }
    }

    private System.Collections.IEnumerator CardNume()
    {   
        sound.Play();
        CardObj.SetActive(true);
        Card.Play(AnimationToPlay, 0, 0.0f);
        yield return new WaitForSeconds(2);
        CardObj.SetActive(false);
        yield return new WaitForSeconds(1.44f);
        // The flag is set 3.44s after entry, once the pickup animation has finished and the card
        // is hidden.
        Manager.GetComponent<KeyCardsManager>().gotcard2 = true;
    }
}
