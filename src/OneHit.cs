using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stores the one-hit setting as 1 or 0 under "OneHit", the same key OneHitToggle reads and writes,
/// and logs the saved state on start.
/// </summary>
public class OneHit : MonoBehaviour
{
    public const string OneHitKey = "OneHit";
    

    public void EnableOneHit()
    {
        PlayerPrefs.SetInt(OneHitKey, 1);
        PlayerPrefs.Save();
    }

    public void DisableOneHit()
    {
        PlayerPrefs.SetInt(OneHitKey, 0);
        PlayerPrefs.Save();
    }
    private void Start()
    {
        // GetInt returns 0 for a missing key, so no saved setting logs "Not one hit". Stored
        // values other than 0 or 1 log nothing.
        if (PlayerPrefs.GetInt(OneHitKey) == 1)
        {
            print("One hit !!!");
        }
        else if (PlayerPrefs.GetInt(OneHitKey) == 0)
        {
            print("Not one hit !!!");
        }
    }
}
