using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu toggle that saves the gold-skin choice and applies it straight away to the gun held by
/// GoldGuns.
/// </summary>
public class GoldToggle : MonoBehaviour
{
    public Toggle goldToggle;
    private const string GoldGunsEnabledKey = "GoldGunsEnabled";
    void Start()
    {
        // Get the saved toggle state from PlayerPrefs
        bool isGoldEnabled = PlayerPrefs.GetInt(GoldGunsEnabledKey, 0) == 1;

        // Set the toggle state and listen for changes
        goldToggle.isOn = isGoldEnabled;
        // The listener is added after isOn is set, so restoring the saved value does not write it
        // back.
        goldToggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    private void OnToggleValueChanged(bool isOn)
    {
        // Save the toggle state to PlayerPrefs
        int isGoldEnabled = isOn ? 1 : 0;
        // Nothing calls PlayerPrefs.Save here, so the value is flushed only when Unity writes
        // preferences on its own.
        PlayerPrefs.SetInt(GoldGunsEnabledKey, isGoldEnabled);

        // Update the gun's material
        UpdateGoldState(isOn);
    }

    private void UpdateGoldState(bool isOn)
    {
        // Find the GoldGun script and update the state
        Material Gold = FindObjectOfType<GoldGuns>().Gold;
        GameObject Object = FindObjectOfType<GoldGuns>().Object;
        // Set the material of the gun accordingly
        if (isOn == true)
        {
            Object.GetComponent<MeshRenderer>().material = Gold;
            Debug.Log("Gold !!!");
        }
        else
        {
            // The renderer goes back to the material it had before gold was applied.
            Object.GetComponent<MeshRenderer>().material = FindObjectOfType<GoldGuns>().Original;
            Debug.Log("No gold !!!");
        }
    }
}
