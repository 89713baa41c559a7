using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On the first trigger entry, reports one collected card to the shared PickupCardSpeech.
/// </summary>
public class PickupCard : MonoBehaviour
{
    public PickupCardSpeech script;
    public bool alreadyplayed;
    void OnTriggerEnter()
    {
        if (alreadyplayed == false)
        {
            // The flag is set before the call, so each pickup counts once.
            alreadyplayed = true;
            script.dothing();
        }
    }
}
