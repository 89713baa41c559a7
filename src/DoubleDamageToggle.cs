using UnityEngine;
using UnityEngine.UI;

public class DoubleDamageToggle : MonoBehaviour
{
    public Toggle damageToggle;
    public const string DoubleDamagedEnabledKey = "DoubleDamageEnabled";

    void Start()
    {
        // Set initial state based on PlayerPrefs
        damageToggle.isOn = PlayerPrefs.GetInt(DoubleDamagedEnabledKey, 0) == 1;

        // Add event listener for when the toggle is changed
        damageToggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    /// <summary>
    /// BurstPistol and DamageManager read the key only in Start, so a change affects only
    /// components that start afterwards.
    /// </summary>
    void OnToggleValueChanged(bool isOn)
    {
        // Set the value based on whether the toggle is on or off
        int value = isOn ? 1 : 0;

        // Save the value to PlayerPrefs
        PlayerPrefs.SetInt(DoubleDamagedEnabledKey, value);

        // Update the logic based on the new value
        UpdateDamageState(isOn);
    }

    void UpdateDamageState(bool isOn)
    {
        // Update the logic based on the new value
        if (isOn)
        {
            Debug.Log("2x Damage !!!");
        }
        else
        {
            Debug.Log("1x Damage !!!");
        }
    }
}
