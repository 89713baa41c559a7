/*
 * Plays random clips from audioClips through this object's AudioSource. It waits a random pause
 * before each clip and the clip's length after it, and avoids repeating the previous clip when
 * there is more than one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpeakyRando : MonoBehaviour
{
    public List<AudioClip> audioClips;
    private AudioSource audioSourceComponent;
    private int lastRandomIndex = -1;
    public int randonumber;

    private void Start()
    {
        audioSourceComponent = GetComponent<AudioSource>();

        if (audioClips.Count > 0)
        {
            StartCoroutine(PlayRandomAudio());
        }
        else
        {
            Debug.LogError("No audio clips provided. Please add audio clips to the list.");
        }
    }

    private IEnumerator PlayRandomAudio()
    {
        while (true)
        {
            // The int overload excludes the upper bound, so the pause is a whole number from 5 to
            // 14 seconds. WaitForSeconds counts scaled time, so it stalls while Time.timeScale is
            // 0.
            randonumber = Random.Range(5, 15);

            yield return new WaitForSeconds(randonumber);

            int randomIndex;
            // With only one clip there is no other index, so that clip plays again.
            do
            {
                randomIndex = UnityEngine.Random.Range(0, audioClips.Count);
            } while (randomIndex == lastRandomIndex && audioClips.Count > 1);

            lastRandomIndex = randomIndex;

            audioSourceComponent.clip = audioClips[randomIndex];
            audioSourceComponent.Play();

            yield return new WaitForSeconds(audioSourceComponent.clip.length);
        }
    }
}
