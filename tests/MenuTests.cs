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
        PlayerPrefs.SetInt("GameFinished", 1);
        PlayerPrefs.SetInt("DoubleDamageUnlocked", 1);
        PlayerPrefs.SetInt("Level3Unlocked", 1);
        PlayerPrefs.Save();
        AddMenu();

        Assert.Equal(new[] { "camera2", "doubleDamage", "finishedGame", "firstRunGrey", "goldGunsGrey", "invincibilityGrey", "oneHitGrey" }, Shown(menu));
        Assert.Equal(new[] { "button3", "fakeButton1", "fakeButton2", "fakeButton4", "fakeButton5", "fakeButton6", "fakeButton7", "fakeButton8", "fakeButton9" }, Shown(levels));

        menu.LevelTwo();
        Assert.True(menu.Loading.activeSelf);
        PlayerLoop.Frame();
        Assert.Equal("LevelTwo", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ContinueWithoutASavedSceneLogsAnErrorAndStays()
    {
        AddMenu();
        Assert.Contains("camera1", Shown(menu));

        menu.ContinueGame();
        PlayerLoop.Frame();

        Assert.Single(PlayerLoop.Errors);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}
