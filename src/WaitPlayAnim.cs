/*
 * After the first trigger entry, waits waittime whole seconds, then plays AnimationToPlay on
 * AnimatorObject from the start on layer 0. alreadyPlayed is set before the coroutine starts, so
 * entries during the wait are ignored.
 */
using System.Collections;
using UnityEngine;

public class WaitPlayAnim : MonoBehaviour
{
    [SerializeField] private Animator AnimatorObject; //Animator
    [SerializeField] private string AnimationToPlay = " "; //Animation to play

    public int waittime;

    public bool alreadyPlayed;

    private void Start()
    {

    }

    private void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            alreadyPlayed = true;
            StartCoroutine(Enum());
        }
    }

    IEnumerator Enum()
    {
        yield return new WaitForSeconds(waittime);
        AnimatorObject.Play(AnimationToPlay, 0, 0f);
    }
}
