using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the clips in random order forever, never the same clip twice in a row unless the list
/// holds only one clip.
/// </summary>
public class InfiniteMusic : MonoBehaviour
{
    private int lastRandomIndex = -1;
    public List<AudioClip> audioClips;
    private AudioSource audioSourceComponent;

    void Start()
    {
        // Assumes an AudioSource on the same GameObject; without one, the first clip assignment in
        // the coroutine throws.
        audioSourceComponent = GetComponent<AudioSource>();

        // Check if there are audio clips in the list
        if (audioClips.Count > 0)
        {
            StartCoroutine(PlayRandomAudio());
        }
        else
        {
            Debug.LogError("No audio clips provided. Please add audio clips to the list.");
        }
    }
    IEnumerator PlayRandomAudio()
    {
        while (true)
        {
            // Choose a random audio clip from the list until it doesn't match the last played one
            int randomIndex;
            do
            {
                // Random.Range with int arguments excludes the upper bound, so the index stays
                // within 0 to Count - 1.
                randomIndex = Random.Range(0, audioClips.Count);
            } while (randomIndex == lastRandomIndex && audioClips.Count > 1);
            lastRandomIndex = randomIndex;

            // Set the chosen audio clip as the AudioSource's clip
            audioSourceComponent.clip = audioClips[randomIndex];

            // Play the audio clip
            audioSourceComponent.Play();

            // Wait for the audio clip to finish playing
            yield return new WaitForSeconds(audioSourceComponent.clip.length);
        }
    }
}
