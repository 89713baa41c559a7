using UnityEngine;
using UnityEngine.UI;
// Managing the Sound in the Game Settings
public class SoundManager : MonoBehaviour
{
    // Importing a slider 
    public Slider audioSlider;
    private const string AUDIO_PREFS_KEY = "audio";

    private void Start()
    {
        // Get the previous Audio Value (this is called in void start to before you even open the Settings menu)
        float savedVolume = PlayerPrefs.GetFloat(AUDIO_PREFS_KEY, 100f);

        // Set the slider value to the saved volume and change Audio Level based on saved value number
        audioSlider.value = savedVolume;
        // Applied before the listener is added, so setting the slider value above does not trigger
        // a second save.
        SetAudioLevel(savedVolume);

        // Add the SetAudioLevel to the audioSlider
        audioSlider.onValueChanged.AddListener(SetAudioLevel);
    }

    // Setting the Audio Level in the Pause Menu Settings
    private void SetAudioLevel(float level)
    {
        // Setting the Audio Volume to the Slider level
        AudioListener.volume = level / 100f;

        // Save the new Volume Level to Player Prefs
        PlayerPrefs.SetFloat(AUDIO_PREFS_KEY, level);
    }
}
