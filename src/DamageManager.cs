/*
 * Stores and reads the DoubleDamageEnabled PlayerPrefs flag. EnableDoubleDamage writes 1 and
 * saves, and Start copies the stored value into DoubleDamagedEnabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageManager : MonoBehaviour
{
    public const string DoubleDamagedEnabledKey = "DoubleDamageEnabled";

    public bool DoubleDamagedEnabled;

    public void EnableDoubleDamage()
    {
        PlayerPrefs.SetInt(DoubleDamagedEnabledKey, 1);
        PlayerPrefs.Save();
    }

    void Start()
    {
        if (PlayerPrefs.GetInt(DoubleDamagedEnabledKey) == 1)
        {
            print("2x Damage !!!");
            DoubleDamagedEnabled = true;
        }

        // A missing key reads as 0 and lands here; any value other than 0 or 1 leaves the field
        // unchanged.
        if (PlayerPrefs.GetInt(DoubleDamagedEnabledKey) == 0)
        {
            print("1x Damage !!!");
            DoubleDamagedEnabled = false;
        }
    }
}
