/*
 * Checks the main menu: which unlock markers and level buttons show from saved PlayerPrefs, and
 * which scene each button loads. AddMenu registers a Menu scene whose builder makes and wires
 * MenuScript and LevelSelectButtons into fields, plus an empty LevelTwo. It then loads Menu and
 * runs two frames. Shown lists the active GameObject fields by name, so each assertion fixes the
 * exact visible set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : EngineTest
{
    private MenuScript menu;
    private LevelSelectButtons levels;

    private void AddMenu()
    {
        SceneManager.AddScene("Menu", () =>
        {
            menu = Wire(Make<MenuScript>("Menu"));
            menu.Loading.SetActive(false);
            levels = Wire(Make<LevelSelectButtons>("Levels"));
        });
        SceneManager.AddScene("LevelTwo", () => { });
        SceneManager.LoadScene("Menu");
        PlayerLoop.Frame();
        PlayerLoop.Frame();
    }

    [Fact]
    public void MenuShowsSavedUnlocksAndLoadsTheChosenLevel()
    {
        // Saved before the menu loads, because its markers must already reflect these values.
        PlayerPrefs.SetInt("GameFinished", 1);
        PlayerPrefs.SetInt("DoubleDamageUnlocked", 1);
        PlayerPrefs.SetInt("Level3Unlocked", 1);
        PlayerPrefs.Save();
        AddMenu();

        // Finished game and double damage show unlocked and the other unlocks grey; Level3Unlocked
        // shows button3 while the other levels show fake buttons.
        Assert.Equal(new[] { "camera2", "doubleDamage", "finishedGame", "firstRunGrey", "goldGunsGrey", "invincibilityGrey", "oneHitGrey" }, Shown(menu));
        Assert.Equal(new[] { "button3", "fakeButton1", "fakeButton2", "fakeButton4", "fakeButton5", "fakeButton6", "fakeButton7", "fakeButton8", "fakeButton9" }, Shown(levels));

        // LevelTwo shows Loading at once and switches scene on the next frame.
        menu.LevelTwo();
        Assert.True(menu.Loading.activeSelf);
        PlayerLoop.Frame();
        Assert.Equal("LevelTwo", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StartingAndFinishingTheGameShowInTheMenuAndTheMouseFollowsEachScreen()
    {
        // The ending scene sets the started and finished flags and hides the cursor; the menu
        // later shows firstRun, finishedGame and oneHit.
        SceneManager.AddScene("Ending", () =>
        {
            Make<SetGameStarted>();
            Make<SetGameFinished>();
            Make<MouseNo>();
        });
        SceneManager.LoadScene("Ending");
        PlayerLoop.Run(0.1f);
        Assert.False(Cursor.visible);
        SceneManager.AddScene("MenuWithMouse", () => Make<MouseYes>());
        SceneManager.LoadScene("MenuWithMouse");
        PlayerLoop.Run(0.1f);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);

        AddMenu();
        Assert.Equal(new[] { "camera2", "doubleDamageGrey", "finishedGame", "firstRun", "goldGunsGrey", "invincibilityGrey", "oneHit" }, Shown(menu));
    }

    [Fact]
    public void EachMenuButtonLoadsItsSceneAndQuitQuits()
    {
        var buttons = new (string method, string scene)[]
        {
            ("LevelOne", "LevelOne"), ("LevelThree", "LevelThree"), ("LevelFour", "LevelFour"), ("LevelFive", "LevelFive"),
            ("LevelSix", "LevelSix"), ("LevelSeven", "LevelSeven"), ("LevelEight", "LevelEight"), ("LevelNine", "LevelNine"),
            ("NewGame", "INTRO"), ("SandboxOne", "Sandbox1"), ("SandboxTwo", "Sandbox2"), ("SandboxThree", "Sandbox3"),
            ("SandboxFour", "Sandbox4"), ("InfiniteOne", "Infinite1"), ("InfiniteTwo", "Infinite2"),
            ("InfiniteThree", "Infinite3"), ("InfiniteFour", "Infinite4"),
        };
        // Every target scene is registered first, and Menu is reloaded before each button because
        // each call leaves it.
        foreach (var b in buttons) SceneManager.AddScene(b.scene, () => { });
        AddMenu();
        foreach (var b in buttons)
        {
            SceneManager.LoadScene("Menu");
            PlayerLoop.Frame();
            typeof(MenuScript).GetMethod(b.method).Invoke(menu, null);
            PlayerLoop.Frame();
            Assert.Equal(b.scene, SceneManager.GetActiveScene().name);
        }
        SceneManager.LoadScene("Menu");
        PlayerLoop.Frame();
        // ContinueGame loads whatever scene PreviousScene names.
        PlayerPrefs.SetString("PreviousScene", "Sandbox2");
        menu.ContinueGame();
        PlayerLoop.Frame();
        Assert.Equal("Sandbox2", SceneManager.GetActiveScene().name);
        menu.Quit();
        Assert.True(PlayerLoop.HasQuit);
    }

    [Fact]
    public void ContinueWithoutASavedSceneLogsAnErrorAndStays()
    {
        AddMenu();
        // With nothing saved, camera1 is among the shown markers.
        Assert.Contains("camera1", Shown(menu));

        // With no saved PreviousScene, continuing logs exactly one error and stays on Menu.
        menu.ContinueGame();
        PlayerLoop.Frame();

        Assert.Single(PlayerLoop.Errors);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}
