/*
 * Sways the held weapon with the mouse each frame, easing its local rotation toward a target built
 * from raw mouse deltas scaled by swayMultiplier.
 */
using UnityEngine;

public class WeaponSway : MonoBehaviour
{
    [Header("Sway Settings")]

    [SerializeField] private float smooth;
    [SerializeField] private float swayMultiplier;

    // Update is called once per frame
    void Update()
    {
        //get mouse input
        float mouseX = Input.GetAxisRaw("Mouse X") * swayMultiplier;
        float mouseY = Input.GetAxisRaw("Mouse Y") * swayMultiplier;

        //calculate target rotation
        Quaternion rotationX = Quaternion.AngleAxis(-mouseY, Vector3.right);
        Quaternion rotationY = Quaternion.AngleAxis(mouseX, Vector3.up);

        // With no mouse movement the target is identity, so the weapon eases back to rest; a
        // larger smooth value settles it faster.
        Quaternion targetRotation = rotationX * rotationY;

        //rotate
        transform.localRotation = Quaternion.Slerp(transform.localRotation, targetRotation, smooth * Time.deltaTime);
    }
}
