/*
 * Unlocks the Steam achievement named in VALUE whenever something enters this object's trigger
 * collider.
 */
using Steamworks;
using UnityEngine;

public class AchievementTouch : MonoBehaviour
{
    public string VALUE;

    public void UnlockAchievement()
    {
        Steamworks.Data.Achievement ach = new Steamworks.Data.Achievement(VALUE);
        ach.Trigger();
    }
    private void OnTriggerEnter()
    {
        UnlockAchievement();
        print("yay");
    }
}
