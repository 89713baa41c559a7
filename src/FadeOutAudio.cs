using UnityEngine;

public class FadeOutAudio : MonoBehaviour
{

    public float fadeOutDuration = 5.0f; // Duration for the fade out effect in seconds
    public AudioSource audioSource;
    private float startVolume;

    void Start()
    {
        // Store the initial volume of the audio source
        startVolume = audioSource.volume;
    }

    /// <summary>
    /// Every entry stops a running fade and starts a new one from the current volume.
    /// </summary>
    public void OnTriggerEnter()
    {
        StopAllCoroutines();
        StartCoroutine(FadeOut());
    }

    /// <summary>
    /// Volume is interpolated from the source's volume when the fade starts.
    /// </summary>
    private System.Collections.IEnumerator FadeOut()
    {
        float elapsedTime = 0;
        startVolume = audioSource.volume;

        // With a duration of zero or less the loop never runs and the volume drops to zero at
        // once.
        while (elapsedTime < fadeOutDuration)
        {
            // Calculate the volume based on the elapsed time and the fade out duration
            float currentVolume = Mathf.Lerp(startVolume, 0, elapsedTime / fadeOutDuration);

            // Update the audio source volume
            audioSource.volume = currentVolume;

            // Increment the elapsed time
            elapsedTime += Time.deltaTime;

            yield return null;
        }

        // Ensure the audio source volume is set to zero after the fade out
        audioSource.volume = 0;
    }
}
