using UnityEngine;

/// <summary>
/// Toggles a global time scale and scales every audio pitch with it so sound slows along with the
/// game.
/// </summary>
public class SlowMo : MonoBehaviour
{
    public bool slowMotionEnabled = false;

    [System.Serializable]
    public class AudioSourceData
    {
        public AudioSource audioSource;
        public float defaultPitch;
    }

    private AudioSourceData[] audioSources;
    public float slowMotionTimeScale = 0.5f;

    void Start()
    {
        // Find all AudioSource components in the scene
        AudioSource[] sources = FindObjectsOfType<AudioSource>();

        // Initialize audioSources array
        audioSources = new AudioSourceData[sources.Length];

        // Store default pitch values for each AudioSource
        for (int i = 0; i < sources.Length; i++)
        {
            audioSources[i] = new AudioSourceData();
            audioSources[i].audioSource = sources[i];
            // The original pitch is stored so repeated toggles multiply from it rather than
            // compounding, e.g. 1.0 becomes 0.5, then back to 1.0.
            audioSources[i].defaultPitch = sources[i].pitch;
        }

        // Apply initial slow-motion effect based on settings
        SlowMotionEffect(slowMotionEnabled);
    }

    void Update()
    {
        // Toggle slow-motion on keypress, unless a menu or note has stopped time
        if (Input.GetKeyDown(KeyCode.Q) && Time.timeScale > 0f)
        {
            slowMotionEnabled = !slowMotionEnabled;
            SlowMotionEffect(slowMotionEnabled);
        }
    }

    void SlowMotionEffect(bool enabled)
    {
        // Apply the slow-motion effect or revert to default settings
        Time.timeScale = enabled ? slowMotionTimeScale : 1.0f;

        // Adjust audio pitch for each audio source
        for (int i = 0; i < audioSources.Length; i++)
        {
            // A destroyed source tests false here and is skipped instead of throwing.
            if (audioSources[i].audioSource)
            {
                audioSources[i].audioSource.pitch =
                    audioSources[i].defaultPitch * Time.timeScale;
            }
        }
    }
}
