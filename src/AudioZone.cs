/*
 * Fades a sound in while an object tagged Player is inside the trigger and fades it out once that
 * object leaves. The source starts playing in Awake, and Update only changes its volume.
 * currentFadeTime acts as the shared fade position, running between 0 and fadeDuration.
 */
using UnityEngine;

public class AudioZone : MonoBehaviour
{
    public AudioSource audioSource; // Reference to the Audio Source component
    public float fadeDuration = 2f; // Duration of the fade-in effect in seconds

    private bool isInsideTrigger;
    private float currentFadeTime;

    private void Awake()
    {
        if (audioSource != null)
        {
            audioSource.Play();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            isInsideTrigger = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            isInsideTrigger = false;
        }
    }

    /// <summary>
    /// Both directions move the same counter, so leaving mid-fade ramps down from the current level
    /// instead of jumping. For example, with fadeDuration 2, one second inside gives volume 0.5;
    /// leaving at that point reaches 0 after another second.
    /// </summary>
    private void Update()
    {
        if (audioSource != null)
        {
            if (isInsideTrigger)
            {
                if (currentFadeTime < fadeDuration)
                {
                    currentFadeTime += Time.deltaTime;
                    float volumeScale = Mathf.Clamp01(currentFadeTime / fadeDuration);
                    audioSource.volume = volumeScale;
                }
                else
                {
                    audioSource.volume = 1f;
                }
            }
            else
            {
                if (currentFadeTime > 0f)
                {
                    currentFadeTime -= Time.deltaTime;
                    float volumeScale = Mathf.Clamp01(currentFadeTime / fadeDuration);
                    audioSource.volume = volumeScale;
                }
                else
                {
                    audioSource.volume = 0f;
                }
            }
        }
    }
}
