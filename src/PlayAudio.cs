using UnityEngine;

/// <summary>
/// Plays the sound on the first trigger entry only.
/// </summary>
public class PlayAudio : MonoBehaviour
{
    public AudioSource sound;
    public bool alreadyPlayed = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            sound.Play();
            alreadyPlayed = true;
        }
            
    }
}
