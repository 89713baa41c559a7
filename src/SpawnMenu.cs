using UnityEngine;

/// <summary>
/// Tab-driven pause that shows the spawn menu and disables the pistol spawner so clicks on the menu
/// do not fire.
/// </summary>
public class SpawnMenu : MonoBehaviour
{
    public GameObject pauseMenu;
    /// <summary>
    /// Static so other scripts can read the state without a reference; it is a separate flag from
    /// PauseMenu.isPaused.
    /// </summary>
    public static bool isPaused;

    void Start()
    {
        // Ensure the pause menu is initially hidden
        pauseMenu.SetActive(false);
    }

    void Update()
    {
        // Check for the TAB key to pause/resume the game
        if (Input.GetKeyDown(KeyCode.Tab))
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
        pauseMenu.SetActive(true);
        // Time scale 0 stops physics and scaled coroutines, including enemy spawning and weapon
        // cooldowns.
        Time.timeScale = 0f; // Stop the game time
        isPaused = true;

        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        // Requires a SpawnScript on this same object; without one this line throws.
        GetComponent<SpawnScript>().enabled = false;

        // Pause all audio
        AudioSource[] audioSources = FindObjectsOfType<AudioSource>();
        // Pausing each source keeps its playback position so UnPause resumes from there.
        foreach (AudioSource audioSource in audioSources)
        {
            audioSource.Pause();
        }
    }

    public void ResumeGame()
    {
        pauseMenu.SetActive(false);
        // Resets to 1 unconditionally, which drops any slow motion that was active before pausing.
        Time.timeScale = 1f; // Resume the game time
        isPaused = false;

        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        GetComponent<SpawnScript>().enabled = true;

        // Resume all audio
        AudioSource[] audioSources = FindObjectsOfType<AudioSource>();
        foreach (AudioSource audioSource in audioSources)
        {
            audioSource.UnPause();
        }
    }
}
