using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// This key has to match Invincibility.InvincibleKey, or the toggle and the setting drift apart.
/// </summary>
public class InvincibilityToggle : MonoBehaviour
{
    public const string InvincibleKey = "Invincible";
    public Toggle invToggle;
    void Start()
    {
        // Load the initial value from PlayerPrefs
        invToggle.isOn = PlayerPrefs.GetInt(InvincibleKey, 0) == 1;

        // Add a listener to detect changes to the toggle's state
        invToggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    void OnToggleValueChanged(bool isOn)
    {
        // Save the new value to PlayerPrefs
        int invValue = isOn ? 1 : 0;
        // Save is not called here, so the value is written out only when PlayerPrefs saves on its
        // own.
        PlayerPrefs.SetInt(InvincibleKey, invValue);

        // Update the invincible state here
        UpdateInvState(isOn);
    }

    void UpdateInvState(bool isOn)
    {
        if (isOn)
        {
            Debug.Log("Invincible !!!");
        }
        else
        {
            Debug.Log("Vincible !!!");
        }

    }

}
