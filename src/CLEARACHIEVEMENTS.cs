using Steamworks;
using UnityEngine;

/// <summary>
/// Resets all Steam stats and achievements, including achievements, as soon as this object starts.
/// </summary>
public class CLEARACHIEVEMENTS : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SteamUserStats.ResetAll(true);
    }

    
}
