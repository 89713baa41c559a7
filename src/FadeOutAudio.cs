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
    /// Every entry starts another fade coroutine, and overlapping fades all write the same volume.
    /// </summary>
    public void OnTriggerEnter()
    {
        StartCoroutine(FadeOut());
    }

    /// <summary>
    /// Volume is interpolated from the value captured in Start, so a later change to the source's
    /// volume is overwritten on the first frame of the fade.
    /// </summary>
    private System.Collections.IEnumerator FadeOut()
    {
        float elapsedTime = 0;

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
