/*
 * Stores and reports an invincibility setting in PlayerPrefs under the key "Invincible", using 1
 * for on and 0 for off.
 */
using UnityEngine;

public class Invincibility : MonoBehaviour
{
    public const string InvincibleKey = "Invincible";
    public void EnableInvincibility()
    {
        // Save the invincibility state in PlayerPrefs
        PlayerPrefs.SetInt(InvincibleKey, 1);
        // Save writes the preferences to disk immediately instead of waiting for the application
        // to quit.
        PlayerPrefs.Save();
    }
    public void DisableInvincibility()
    {
        PlayerPrefs.SetInt(InvincibleKey, 0);
        PlayerPrefs.Save();
    }
    void Start()
    {
        // GetInt returns 0 for a missing key, so a fresh install prints the vincible message. Any
        // value other than 0 or 1 prints nothing.
        if (PlayerPrefs.GetInt(InvincibleKey) == 1)
        {
            print("Invincible !!!");
        }
        if (PlayerPrefs.GetInt(InvincibleKey) == 0)
        {
            print("Vincible !!!");
        }
    }
}
