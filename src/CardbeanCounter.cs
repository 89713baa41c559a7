/*
 * Counts kills through AddKill and triggers the Steam achievement ACH_CARDBEAN when the count
 * reaches 30.
 */
using UnityEngine;
using Steamworks;
using Steamworks.Data;

public class CardbeanCounter : MonoBehaviour
{
    public int kills;

    void Start()
    {

    }

    public void AddKill()
    {
        kills++;
        // The equality test fires only once, on the thirtieth kill.
        if (kills == 30)
        {
            var achievement = new Achievement("ACH_CARDBEAN");
            achievement.Trigger();
        }
    }
}
