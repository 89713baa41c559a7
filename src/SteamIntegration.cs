/*
 * Starts the Steam client in Start, logging the exception if that fails. It runs Steam callbacks
 * every frame and shuts the client down when the application quits.
 */
using Steamworks;
using UnityEngine;

public class SteamIntegration : MonoBehaviour
{
    private const uint SteamAppIdPlaceholder = 0u;

     void Start()
    {
        try
        {
            SteamClient.Init(SteamAppIdPlaceholder, true);
        }catch (System.Exception e)
        {
            Debug.Log(e);
        }
    }

    // Update is called once per frame
    void Update()
    {
        SteamClient.RunCallbacks();
    }
    private void OnApplicationQuit()
    {
        SteamClient.Shutdown();
    }

}
