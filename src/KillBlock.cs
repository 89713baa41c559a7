/*
 * Any trigger entry reloads the active scene by its build index.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class KillBlock : MonoBehaviour
{
    void OnTriggerEnter()
    {
        // Restart the current scene
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
