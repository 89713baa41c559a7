/*
 * Saves levelToUnlock as unlocked on scene start, using the key that LevelSelectButtons reads.
 */
using UnityEngine;

public class LevelUnlocker : MonoBehaviour
{
    public int levelToUnlock = 1;

    void Start()
    {
        UnlockLevel(levelToUnlock);
    }

    void UnlockLevel(int level)
    {
        PlayerPrefs.SetInt("Level" + level.ToString() + "Unlocked", 1);
        PlayerPrefs.Save();
    }
}
