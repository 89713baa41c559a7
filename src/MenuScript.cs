/*
 * Drives the main menu. On start it reads saved progress and unlock flags from PlayerPrefs and
 * shows either the active or the grey version of each option. It then picks one of two menu
 * cameras depending on whether the game has been finished. The public methods are button handlers:
 * each shows the loading overlay and then loads a scene by name, and ContinueGame loads the scene
 * name saved under PreviousScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
    public GameObject Loading;
    public GameObject firstRun, finishedGame, firstRunGrey, finishedGameGrey;
    public GameObject doubleDamage, doubleDamageGrey;
    public GameObject goldGuns, goldGunsGrey;
    public GameObject invincibility, invincibilityGrey;
    public GameObject oneHit, oneHitGrey;

    public GameObject camera1, camera2;

    void Start()
    {
        // Missing keys default to 0, so a fresh install shows only the grey versions of these
        // options.
        bool gameStarted = PlayerPrefs.GetInt("GameStarted", 0) == 1;
        bool gameFinished = PlayerPrefs.GetInt("GameFinished", 0) == 1;

        firstRun.SetActive(gameStarted);
        finishedGame.SetActive(gameFinished);
        firstRunGrey.SetActive(!gameStarted);
        finishedGameGrey.SetActive(!gameFinished);

        // DoubleDamageUnlocked is written by KillCounter at 500 kills and GoldGunsUnlocked by
        // LilJerrs when all nine are collected. The other two keys are read here only.
        bool doubleDamageUnlocked = PlayerPrefs.GetInt("DoubleDamageUnlocked", 0) == 1;
        bool goldGunsUnlocked = PlayerPrefs.GetInt("GoldGunsUnlocked", 0) == 1;
        bool invincibilityUnlocked = PlayerPrefs.GetInt("InvincibilityUnlocked", 0) == 1;
        bool oneHitUnlocked = PlayerPrefs.GetInt("OneHitUnlocked", 0) == 1;

        doubleDamage.SetActive(doubleDamageUnlocked);
        doubleDamageGrey.SetActive(!doubleDamageUnlocked);

        goldGuns.SetActive(goldGunsUnlocked);
        goldGunsGrey.SetActive(!goldGunsUnlocked);

        invincibility.SetActive(invincibilityUnlocked);
        invincibilityGrey.SetActive(!invincibilityUnlocked);

        oneHit.SetActive(oneHitUnlocked);
        oneHitGrey.SetActive(!oneHitUnlocked);

        // camera1 is the view before the game has been finished and camera2 the view after it, and
        // exactly one of them is active.
        if (gameFinished == false)
        {
            camera1.SetActive(true);
            camera2.SetActive(false);
        }
        else
        {
            camera1.SetActive(false);
            camera2.SetActive(true);

        }

    }

    /// <summary>
    /// Every loader enables Loading before calling LoadScene, so the overlay is visible while the
    /// scene is loading.
    /// </summary>
    public void LevelOne()
    {
        Loading.SetActive(true);
        // Scene names are passed as plain strings and must match scene names included in the
        // build.
        SceneManager.LoadScene("LevelOne");
    }
    public void LevelTwo()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("LevelTwo");
    }
    public void LevelThree()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("LevelThree");
    }
    public void LevelFour()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("LevelFour");
    }
    public void LevelFive()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("LevelFive");
    }
    public void LevelSix()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("LevelSix");
    }
    public void LevelSeven()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("LevelSeven");
    }
    public void LevelEight()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("LevelEight");
    }
    public void LevelNine()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("LevelNine");
    }
    public void NewGame()
    {
        Loading.SetActive(true);
        // A new game starts from the INTRO scene rather than LevelOne.
        SceneManager.LoadScene("INTRO");
    }
    public void SandboxOne()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Sandbox1");
    }
    public void SandboxTwo()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Sandbox2");
    }
    public void SandboxThree()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Sandbox3");
    }
    public void SandboxFour()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Sandbox4");
    }
    public void InfiniteOne()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Infinite1");
    }
    public void InfiniteTwo()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Infinite2");
    }
    public void InfiniteThree()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Infinite3");
    }
    public void InfiniteFour()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Infinite4");
    }
    public void ContinueGame()
    {
        Loading.SetActive(true);
        // PreviousScene must have been saved with a valid scene name before this button is used.
        string previousSceneName = PlayerPrefs.GetString("PreviousScene");
        SceneManager.LoadScene(previousSceneName);
    }
    public void Quit()
    {
        // Application.Quit has no effect in the editor, so only the log line shows there.
        Application.Quit();
        Debug.Log("Game is exiting");
    }
}
