using UnityEngine;

/// <summary>
/// Each LateUpdate, eases mainCamera's rotation toward facing lookAtTarget.
/// </summary>
public class LookAtPlayer : MonoBehaviour
{
    public Transform mainCamera;
    public float sSpeed;
    public Transform lookAtTarget;

    private void LateUpdate()
    {
        Vector3 targetDirection = lookAtTarget.position - mainCamera.position;
        targetDirection.Normalize();

        // With sSpeed 5 at 60 fps, t is about 0.083, so the camera closes roughly 8% of the
        // remaining angle each frame.
        mainCamera.rotation = Quaternion.Slerp(mainCamera.rotation, Quaternion.LookRotation(targetDirection), sSpeed * Time.deltaTime);
    }
}
