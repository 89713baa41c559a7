/*
 * Triggers the Steam achievement "ACH_OVERFLOW" once, from Start, when this component first runs.
 */
using Steamworks;
using UnityEngine;

public class EnterAchieve : MonoBehaviour
{
    public void UnlockAchievement()
    {
        Steamworks.Data.Achievement ach = new Steamworks.Data.Achievement("ACH_OVERFLOW");
        ach.Trigger();
    }
    void Start()
    {
        UnlockAchievement();
        print("yay");
    }
}
