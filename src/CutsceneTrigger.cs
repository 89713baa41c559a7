/*
 * Moves objectToMove from its current pose to targetObject's pose over duration seconds, eased by
 * curve. The first time a collider tagged Player enters, it disables FirstPersonAIO and
 * PlayerMovement on Player and records the start pose and time. Update then sets the pose every
 * frame until progress reaches 1. Nothing here re-enables the two movement components.
 */
using UnityEngine;

public class CutsceneTrigger : MonoBehaviour
{
    public GameObject targetObject;    // The game object to which the other will move
    public GameObject objectToMove;
    public AnimationCurve curve;
    public float duration = 1f;
    public GameObject Player;

    private bool isMoving;
    private bool hasMoved;
    private Vector3 startPos;
    private Quaternion startRot;
    private float startTime;
    private float journeyLength;

    void OnTriggerEnter(Collider other)
    {
        if (!hasMoved && other.gameObject.tag == "Player")
        {
            Player.GetComponent<FirstPersonAIO>().enabled = false;
            Player.GetComponent<PlayerMovement>().enabled = false;
            isMoving = true;
            startPos = objectToMove.transform.position;
            startRot = objectToMove.transform.rotation;
            startTime = Time.time;
            journeyLength = Vector3.Distance(startPos, targetObject.transform.position);
            // hasMoved is never cleared, so the move happens once per component.
            hasMoved = true;
        }
    }

    void Update()
    {
        if (isMoving)
        {
            float timeElapsed = Time.time - startTime;
            // Example: with duration 1 and 0.5 seconds elapsed, progress is 0.5 and the curve's
            // value at 0.5 becomes the interpolation factor.
            float progress = timeElapsed / duration;

            // Lerp position and rotation.
            objectToMove.transform.position = Vector3.Lerp(startPos, targetObject.transform.position, curve.Evaluate(progress));
            // The target's position and rotation are read every frame, so a target that moves is
            // followed; Lerp clamps the curve's value to the range 0 to 1.
            objectToMove.transform.rotation = Quaternion.Lerp(startRot, targetObject.transform.rotation, curve.Evaluate(progress));

            // The last frame uses a progress value of 1 or slightly more, so the final pose is the
            // curve's value there.
            if (progress >= 1f)
                isMoving = false;
        }
    }
}
