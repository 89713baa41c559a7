using UnityEngine;

/// <summary>
/// For screens that need a pointer; PauseMenu's resume hides and locks it again.
/// </summary>
public class MouseYes : MonoBehaviour
{
    void Start()
    {
        Cursor.lockState = CursorLockMode.None; // Free the cursor from the game window
        Cursor.visible = true; // Make the cursor visible
    }
}
