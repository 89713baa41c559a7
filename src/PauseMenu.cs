using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{
    public GameObject pauseMenu;
    /// <summary>
    /// This is static, so it survives scene loads. GoToMainMenu and ContinueGame reset it along with
    /// timeScale.
    /// </summary>
    public static bool isPaused = false;

    void Start()
    {
        // Set the initial visibility of the pause menu
        pauseMenu.SetActive(false);
    }

    void Update()
    {
        // Check if the player presses the pause key (Escape)
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isPaused)
            {
                ResumeGame();
            }
            else
            {
                PauseGame();
            }
        }
    }

    public void PauseGame()
    {
        pauseMenu.SetActive(true); // Enable the pause menu
        // A zero timeScale also freezes WaitForSeconds timers, so cutscene coroutines hold their
        // place.
        Time.timeScale = 0f; // Freeze the game time
        isPaused = true;

        // Unlock and show the cursor
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        // Pause all audio in the scene
        AudioSource[] audioSources = FindObjectsOfType<AudioSource>();
        foreach (AudioSource audioSource in audioSources)
        {
            audioSource.Pause();
        }
    }

    public void ResumeGame()
    {
        pauseMenu.SetActive(false); // Disable the pause menu
        Time.timeScale = 1f; // Resume the game time
        isPaused = false;

        // Lock and hide the cursor
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        // Resume audio in the scene
        AudioSource[] audioSources = FindObjectsOfType<AudioSource>();
        foreach (AudioSource audioSource in audioSources)
        {
            audioSource.UnPause();
        }
    }

    public void GoToMainMenu()
    {
        Time.timeScale = 1f;
        isPaused = false;
        SceneManager.LoadScene("Menu");
    }

    public void ContinueGame()
    {
        Time.timeScale = 1f;
        isPaused = false;
        string previousSceneName = PlayerPrefs.GetString("PreviousScene");
        SceneManager.LoadScene(previousSceneName);
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
