using UnityEngine;

/// <summary>
/// Turns mainCamera toward lookAtTarget around the vertical axis only, easing each LateUpdate by
/// sSpeed times deltaTime.
/// </summary>
public class LookX : MonoBehaviour
{
    public Transform mainCamera;
    public float sSpeed;
    public Transform lookAtTarget;

    private void LateUpdate()
    {
        Vector3 targetDirection = lookAtTarget.position - mainCamera.position;
        // With y zeroed, the resulting rotation has no pitch, so the camera stays level whatever
        // the target's height.
        targetDirection.y = 0f; // Ignore the vertical component
        targetDirection.Normalize();

        mainCamera.rotation = Quaternion.Slerp(mainCamera.rotation, Quaternion.LookRotation(targetDirection), sSpeed * Time.deltaTime);
    }
}
