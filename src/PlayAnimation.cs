/*
 * On the first trigger entry, plays the chosen animation state from its beginning on layer 0 of
 * the assigned Animator. alreadyPlayed blocks any replays.
 */
using UnityEngine;

public class PlayAnimation : MonoBehaviour
{
    [SerializeField] private string AnimationToPlay = " ";
    [SerializeField] private Animator AnimatorObject;

    public bool alreadyPlayed = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            AnimatorObject.Play(AnimationToPlay, 0, 0f);
            alreadyPlayed = true;
        }
            
    }
}
