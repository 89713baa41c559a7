/*
 * Toggles three post-processing effects in a PostProcessVolume's profile and keeps a pair of
 * on/off buttons in step with each. Start fetches the ambient occlusion, chromatic aberration and
 * bloom settings; each On or Off method flips that setting's active flag, swaps which button is
 * shown and writes a string to PlayerPrefs under the effect's key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Rendering.PostProcessing;

public class GraphicSettings : MonoBehaviour
{
    public bool AmbientEnabled = true;
    public bool ChromeEnabled = true;
    public bool BloomEnabled = true;

    public GameObject AmbientOnButton;
    public GameObject AmbientOffButton;
    public GameObject ChromeOnButton;
    public GameObject ChromeOffButton;
    public GameObject BloomOnButton;
    public GameObject BloomOffButton;

    [SerializeField] private PostProcessVolume _postProcessVolume;
    private AmbientOcclusion _ambientOcclusion;
    private ChromaticAberration _chromaticAberration;
    private Bloom _bloom;

    void Start()
    {
        // The profile has to hold all three effects: TryGetSettings sets the field to null
        // otherwise, and the matching methods below then throw.
        _postProcessVolume.profile.TryGetSettings(out _ambientOcclusion);
        _postProcessVolume.profile.TryGetSettings(out _chromaticAberration);
        _postProcessVolume.profile.TryGetSettings(out _bloom);
    }

    public void AmbientOn()
    {
        AmbientEnabled = true;
        _ambientOcclusion.active = true;
        // The button left visible is the one for the opposite action, so after turning on only the
        // Off button shows.
        AmbientOnButton.SetActive(false);
        AmbientOffButton.SetActive(true);
        // Only the string is written; this class neither reads these keys back nor calls
        // PlayerPrefs.Save.
        PlayerPrefs.SetString("Ambient", "ambienton");
    }
    public void AmbientOff()
    {
        AmbientEnabled = false;
        _ambientOcclusion.active = false;
        AmbientOffButton.SetActive(false);
        AmbientOnButton.SetActive(true);
        PlayerPrefs.SetString("Ambient", "ambientoff");
    }
    public void ChromeOn()
    {
        ChromeEnabled = true;
        _chromaticAberration.active = true;
        ChromeOnButton.SetActive(false);
        ChromeOffButton.SetActive(true);
        PlayerPrefs.SetString("Chrome", "chromeon");
    }
    public void ChromeOff()
    {
        ChromeEnabled = false;
        _chromaticAberration.active = false;
        ChromeOffButton.SetActive(false);
        ChromeOnButton.SetActive(true);
        PlayerPrefs.SetString("Chrome", "chromeoff");
    }
    public void BloomOn()
    {
        BloomEnabled = true;
        _bloom.active = true;
        BloomOnButton.SetActive(false);
        BloomOffButton.SetActive(true);
        PlayerPrefs.SetString("Bloom", "bloomon");
    }
    public void BloomOff()
    {
        BloomEnabled = false;
        _bloom.active = false;
        BloomOffButton.SetActive(false);
        BloomOnButton.SetActive(true);
        PlayerPrefs.SetString("Bloom", "bloomoff");
    }
}
