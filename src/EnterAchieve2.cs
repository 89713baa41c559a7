/*
 * Triggers the Steam achievement "ACH_LATERSKATER" once, from Start, when this component first
 * runs.
 */
using Steamworks;
using UnityEngine;

public class EnterAchieve2 : MonoBehaviour
{
    public void UnlockAchievement()
    {
        Steamworks.Data.Achievement ach = new Steamworks.Data.Achievement("ACH_LATERSKATER");
        ach.Trigger();
    }
    void Start()
    {
        UnlockAchievement();
        print("yay");
    }
}
