using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays random clips from the AudioSource on this object, one after another, each after a random
/// pause.
/// </summary>
public class RandomAudioPlayer : MonoBehaviour
{
    public AudioClip[] audioClips; // Array to hold audio clips
    private AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>(); // Get the AudioSource component

        // An empty array would make Random.Range(0, 0) return 0 and indexing would throw, so the
        // loop is never started then.
        if (audioClips.Length == 0 || audioSource == null)
        {
            Debug.LogError("Please assign audio clips and an AudioSource to the GameObject.");
            return;
        }

        StartCoroutine(PlayRandomSoundsWithDelay()); // Start the coroutine
    }

    IEnumerator PlayRandomSoundsWithDelay()
    {
        // Runs until the object is disabled or destroyed.
        while (true) // Loop indefinitely
        {
            // Random wait time between 1 and 2 seconds
            float waitTime = Random.Range(1f, 2f);
            yield return new WaitForSeconds(waitTime); // Wait for the random duration

            // Select a random audio clip
            int randomIndex = Random.Range(0, audioClips.Length);
            AudioClip selectedClip = audioClips[randomIndex];

            // Play the selected audio clip
            audioSource.clip = selectedClip; // Set the AudioSource to use the selected clip
            audioSource.Play(); // Start playing the audio clip

            // Wait for the duration of the selected audio clip before playing the next
            yield return new WaitForSeconds(selectedClip.length); // Wait for the clip to finish
        }
    }
}
