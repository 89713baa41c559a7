/*
 * Applies the saved gold-gun preference to one object's renderer at start and offers methods that
 * write that preference to PlayerPrefs. The save methods do not change the material; Start reads
 * the key once and records the result in GoldEnabled.
 */
using UnityEngine;

public class GoldGuns : MonoBehaviour
{
    public Material Gold;
    public GameObject Object;
    public const string GoldGunsEnabledKey = "GoldGunsEnabled";
    public bool GoldEnabled;
    // The gun's own material, kept so that GoldToggle can put it back.
    public Material Original { get; private set; }

    public void EnableGold()
    {
        PlayerPrefs.SetInt(GoldGunsEnabledKey, 1);
        PlayerPrefs.Save();
    }
    public void DisableGold()
    {
        PlayerPrefs.SetInt(GoldGunsEnabledKey, 0);
        PlayerPrefs.Save();
    }

    void Start()
    {
        Original = Object.GetComponent<MeshRenderer>().material;
        if (PlayerPrefs.GetInt(GoldGunsEnabledKey) == 1)
        {
            Object.GetComponent<MeshRenderer>().material = Gold;
            print("Gold !!!");
            GoldEnabled = true;
        }
        else if (PlayerPrefs.GetInt(GoldGunsEnabledKey) == 0)
        {
            // A missing key reads as 0, so a first run lands in this branch.
            print("No gold !!!");
            GoldEnabled = false;
        }
    }
}
