/*
 * Moves a CharacterController each frame from the horizontal and vertical input axes. Gravity and
 * jumping work through a separately kept vertical velocity, and a sphere check at groundCheck
 * decides whether the player is grounded.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public CharacterController controller;
    public Transform groundCheck;
    public LayerMask groundMask;

    public float speed = 12f;
    public float gravity = -9.81f;
    public float jumpHeight = 1f;
    public float groundDistance = 0.4f;
    
    Vector3 velocity;
    bool isGrounded;

    void Update()
    {
        isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);
        if(isGrounded && velocity.y < 0)
        {
            // A small negative value, rather than zero, keeps the controller pressed down onto the
            // ground while standing.
            velocity.y = -2f;
        }

        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");

        Vector3 move = transform.right * x + transform.forward * z;

        controller.Move(move * speed * Time.deltaTime);

        if (Input.GetButtonDown("Jump") && isGrounded)
        {
            // This uses v = sqrt(-2gh). With jumpHeight 1 and gravity -9.81, it gives sqrt(19.62)
            // ≈ 4.43 upward.
            velocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
        }

        velocity.y += gravity * Time.deltaTime;

        controller.Move(velocity * Time.deltaTime);

        // Speed changes only while grounded, so airborne speed stays at its value from takeoff.
        // The inspector's 12 is replaced on the first grounded frame.
        if (isGrounded == true)
        {
            if (Input.GetKey("left shift"))
            {
                speed = 7f;
            }
            else
            {
                speed = 3f;
            }
        }
    }
}
