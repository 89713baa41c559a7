/*
 * Triggers the Steam achievement "ACH_WEEK2" each time something enters this object's trigger
 * collider.
 */
using Steamworks;
using UnityEngine;

public class TriggerAchievement : MonoBehaviour
{
    public void UnlockAchievement()
    {
        Steamworks.Data.Achievement ach = new Steamworks.Data.Achievement("ACH_WEEK2");
        ach.Trigger();
    }
    private void OnTriggerEnter()
    {
        UnlockAchievement();
        print("yay");
    }
}
