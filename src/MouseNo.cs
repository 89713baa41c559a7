using UnityEngine;

/// <summary>
/// Leaves the cursor free but invisible.
/// </summary>
public class MouseNo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.None; // Free the cursor from the game window
        Cursor.visible = false; // Hide the cursor
    }

}
