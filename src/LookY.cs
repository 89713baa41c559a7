using UnityEngine;

/// <summary>
/// Turns mainCamera toward lookAtTarget in the vertical plane only, easing each LateUpdate by
/// sSpeed times deltaTime.
/// </summary>
public class LookY : MonoBehaviour
{
    public Transform mainCamera;
    public float sSpeed;
    public Transform lookAtTarget;

    private void LateUpdate()
    {
        Vector3 targetDirection = lookAtTarget.position - mainCamera.position;
        // With x zeroed, the direction lies in the world Y-Z plane, so the rotation only pitches
        // and never turns sideways.
        targetDirection.x = 0f; // Ignore the horizontal component
        targetDirection.Normalize();

        mainCamera.rotation = Quaternion.Slerp(mainCamera.rotation, Quaternion.LookRotation(targetDirection), sSpeed * Time.deltaTime);
    }
}
