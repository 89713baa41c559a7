/*
 * Ties three UI toggles to the chromatic aberration, bloom and ambient occlusion settings of a
 * post-processing profile, and keeps their on/off states in PlayerPrefs. Awake fetches the
 * settings and loads the stored values into both the toggles and the settings. Start adds the
 * listeners only after that, so the loading calls none of this class's handlers. From then on,
 * each toggle change switches its effect directly, and OnDestroy saves the toggle states and
 * removes the listeners.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;

public class PostProcessingController : MonoBehaviour
{
    public Toggle chromaticAberrationToggle;
    public Toggle bloomToggle;
    public Toggle ambientOcclusionToggle;
    public PostProcessVolume postProcessVolume;

    private ChromaticAberration chromaticAberration;
    private Bloom bloom;
    private AmbientOcclusion ambientOcclusion;

    void Awake()
    {
        // Get the Post Processing components
        chromaticAberration = postProcessVolume.profile.GetSetting<ChromaticAberration>();
        bloom = postProcessVolume.profile.GetSetting<Bloom>();
        ambientOcclusion = postProcessVolume.profile.GetSetting<AmbientOcclusion>();

        // Load saved settings
        LoadSettings();
    }

    void Start()
    {
        // Set initial toggle states
        chromaticAberrationToggle.isOn = chromaticAberration.active;
        bloomToggle.isOn = bloom.active;
        ambientOcclusionToggle.isOn = ambientOcclusion.active;

        // Add listeners
        chromaticAberrationToggle.onValueChanged.AddListener(OnChromaticAberrationToggleChanged);
        bloomToggle.onValueChanged.AddListener(OnBloomToggleChanged);
        ambientOcclusionToggle.onValueChanged.AddListener(OnAmbientOcclusionToggleChanged);
    }

    void OnDestroy()
    {
        // Save settings before exiting
        SaveSettings();

        // Remove listeners
        chromaticAberrationToggle.onValueChanged.RemoveListener(OnChromaticAberrationToggleChanged);
        bloomToggle.onValueChanged.RemoveListener(OnBloomToggleChanged);
        ambientOcclusionToggle.onValueChanged.RemoveListener(OnAmbientOcclusionToggleChanged);
    }

    void OnChromaticAberrationToggleChanged(bool value)
    {
        chromaticAberration.active = value;
    }

    void OnBloomToggleChanged(bool value)
    {
        bloom.active = value;
    }

    void OnAmbientOcclusionToggleChanged(bool value)
    {
        ambientOcclusion.active = value;
    }

    void SaveSettings()
    {
        // The toggles are saved rather than the effects, which is consistent because the listeners
        // keep the two equal. PlayerPrefs.Save writes the values to disk right away.
        PlayerPrefs.SetInt("ChromaticAberration", chromaticAberrationToggle.isOn ? 1 : 0);
        PlayerPrefs.SetInt("Bloom", bloomToggle.isOn ? 1 : 0);
        PlayerPrefs.SetInt("AmbientOcclusion", ambientOcclusionToggle.isOn ? 1 : 0);
        PlayerPrefs.Save();
    }

    void LoadSettings()
    {
        // A missing key defaults to 1, so on a first run every effect starts enabled.
        chromaticAberrationToggle.isOn = PlayerPrefs.GetInt("ChromaticAberration", 1) == 1;
        bloomToggle.isOn = PlayerPrefs.GetInt("Bloom", 1) == 1;
        ambientOcclusionToggle.isOn = PlayerPrefs.GetInt("AmbientOcclusion", 1) == 1;

        // Apply settings to the profile
        chromaticAberration.active = chromaticAberrationToggle.isOn;
        bloom.active = bloomToggle.isOn;
        ambientOcclusion.active = ambientOcclusionToggle.isOn;
    }
}
