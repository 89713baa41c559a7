/*
 * On the first trigger entry, this plays the lever-pull and glass-raise animations together with
 * their two sounds in the same frame, then sets the flag so it never repeats.
 */
using UnityEngine;

public class IntroGlass : MonoBehaviour
{
    [SerializeField] string LeverPullIntro = "LeverPullIntro";
    [SerializeField] string GlassIntroUp = "GlassIntroUp";
    public bool alreadyPlayed;
    [SerializeField] Animator Lever;
    [SerializeField] Animator Glass;
    public AudioSource LeverNoise;
    public AudioSource DoorNoise;
    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            Lever.Play(LeverPullIntro, 0, 0f);
            LeverNoise.Play();
            Glass.Play(GlassIntroUp, 0, 0f);
            DoorNoise.Play();
            alreadyPlayed = true;
        }

    }

}
