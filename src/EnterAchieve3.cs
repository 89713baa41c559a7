/*
 * Triggers the Steam achievement "ACH_BAD" once, from Start, when this component first runs.
 */
using Steamworks;
using UnityEngine;

public class EnterAchieve3 : MonoBehaviour
{
    public void UnlockAchievement()
    {
        Steamworks.Data.Achievement ach = new Steamworks.Data.Achievement("ACH_BAD");
        ach.Trigger();
    }
    void Start()
    {
        UnlockAchievement();
        print("yay");
    }
}
