using UnityEngine;

/// <summary>
/// Records on load that the game has been started.
/// </summary>
public class SetGameStarted : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("GameStarted", 1);
        PlayerPrefs.Save();
    }
}
