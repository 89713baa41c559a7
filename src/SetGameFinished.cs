using UnityEngine;

/// <summary>
/// Placed in a scene reached at the end of the game; on load it records completion and unlocks the
/// one-hit option.
/// </summary>
public class SetGameFinished : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("GameFinished", 1);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("OneHitUnlocked", 1);
        PlayerPrefs.Save();
    }
}
