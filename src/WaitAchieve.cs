/*
 * Triggers the Steam achievement named in VALUE waittime seconds after something enters this
 * trigger. Each entry starts its own delay, so several entries trigger it several times.
 */
using System.Collections;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;

public class WaitAchieve : MonoBehaviour
{
    public int waittime = 0;
    public string VALUE;

    public void UnlockAchievement()
    {
        Steamworks.Data.Achievement ach = new Steamworks.Data.Achievement(VALUE);
        ach.Trigger();
    }
    private void OnTriggerEnter()
    {
        StartCoroutine(Waity());
    }
    IEnumerator Waity()
    {
        yield return new WaitForSeconds(waittime);

        UnlockAchievement();
    }
}
