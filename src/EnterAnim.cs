/*
 * Plays AnimationToPlay from its start on layer 0 of AnimatorObject once, when the component
 * starts.
 */
using UnityEngine;

public class EnterAnim : MonoBehaviour
{
    [SerializeField]
    private Animator AnimatorObject;
    /// <summary>
    /// The default is a single space, so a real state name has to be set in the inspector.
    /// </summary>
    [SerializeField]
    private string AnimationToPlay = " ";
    public bool alreadyPlayed;

    void Start()
    {
        if (alreadyPlayed == false)
        {
            AnimatorObject.Play(AnimationToPlay, 0, 0f);
            alreadyPlayed = true;
        }
    }
}
