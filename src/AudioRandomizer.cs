/*
 * Plays one randomly chosen source from audioSources at random intervals, rescheduling itself
 * through Invoke after each play.
 */
using UnityEngine;

public class AudioRandomizer : MonoBehaviour
{
    public float minInterval = 3f; // Minimum time interval in seconds
    public float maxInterval = 15f; // Maximum time interval in seconds

    public AudioSource[] audioSources;

    private void Start()
    {
        Invoke("ChooseRandomAudioSource", Random.Range(minInterval, maxInterval));
    }

    private void ChooseRandomAudioSource()
    {
        // The int overload excludes the upper bound, so the index runs from 0 to Length - 1; the
        // array needs at least one entry.
        int randomIndex = Random.Range(0, audioSources.Length);
        audioSources[randomIndex].Play();

        Invoke("ChooseRandomAudioSource", Random.Range(minInterval, maxInterval));
    }
}
