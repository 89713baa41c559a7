using UnityEngine;

/// <summary>
/// Counts card pickups. Once the count is exactly three, it shows the speech and triggers the Steam
/// achievement.
/// </summary>
public class PickupCardSpeech : MonoBehaviour
{
    public int collected;
    public GameObject speech;
    public void dothing()
    {
        collected++;
    }

    void Update()
    {
        // This runs on every frame while collected stays at 3.
        if (collected == 3)
        {
            speech.SetActive(true);

            Steamworks.Data.Achievement achievement = new Steamworks.Data.Achievement("ACH_PRIMARYKEYCOLORS");
            achievement.Trigger(true);
        }
    }
}
