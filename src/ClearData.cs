/*
 * Deletes every PlayerPrefs key, including the double-damage flag, writes the change to disk and
 * reloads the active scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ClearData : MonoBehaviour
{
    public void ClearPlayerPrefsAndRestart()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        RestartGame();
    }

    private void RestartGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
