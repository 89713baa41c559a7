using UnityEngine;
using UnityEngine.SceneManagement;

public class InstaKill : MonoBehaviour
{
    /// <summary>
    /// Only a collider tagged "Player" triggers the death; other objects pass through.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Save the name of the current scene as the previous scene in PlayerPrefs
            PlayerPrefs.SetString("PreviousScene", SceneManager.GetActiveScene().name);

            // Load the death screen
            SceneManager.LoadScene("DeathScreen");
        }
    }
}
