/*
 * Counts kills reported through AddKill and mirrors the total to two text fields every frame. It
 * grants Steam achievements when the count reaches 100, 250, 375 and 500. At 500 it also saves the
 * DoubleDamageUnlocked preference that the menu reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class KillCounter : MonoBehaviour
{
    public Text counterText;
    public Text counterText2;

    private int kills = 0;

    public AudioSource ding;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        ShowKills();

        // Exact equality is used, so each block runs on every frame the count stays at that value.
        if (kills == 100)
        {
            Steamworks.Data.Achievement achievement = new Steamworks.Data.Achievement("ACH_AG_EXPERT");
            achievement.Trigger(true);
        }

        if (kills == 250)
        {
            Steamworks.Data.Achievement achievement = new Steamworks.Data.Achievement("ACH_AG_PROFESSIONAL");
            achievement.Trigger(true);
        }

        if (kills == 375)
        {
            Steamworks.Data.Achievement achievement = new Steamworks.Data.Achievement("ACH_AG_BUSINESS");
            achievement.Trigger(true);
        }
        if (kills == 500)
        {
            Steamworks.Data.Achievement achievement = new Steamworks.Data.Achievement("ACH_AG_COLLECTOR");
            achievement.Trigger(true);
            // The menu shows the double damage option once this key is 1.
            PlayerPrefs.SetInt("DoubleDamageUnlocked", 1);
            PlayerPrefs.Save();
        }
    }
    void ShowKills()
    {
        counterText.text = kills .ToString();
        counterText2.text = kills.ToString();
    }

    /// <summary>
    /// Callers report one kill per call, and each call also plays the ding.
    /// </summary>
    public void AddKill()
    {
        kills ++;
        ding.Play();
    }
}
