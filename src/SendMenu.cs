/*
 * Returns to the scene named Menu as soon as Escape is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SendMenu : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
