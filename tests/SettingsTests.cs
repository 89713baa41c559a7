/*
 * Tests the menus and switches that change how the game plays: Escape pausing, pause menu actions,
 * post-processing buttons and toggles, audio volume, cheat and cosmetic toggles, the spawn menu,
 * and Steam achievements. Most tests build their objects inside a scene builder passed to Scenes.
 * Loading LevelTwo then runs that builder again and shows which settings carry over through
 * PlayerPrefs or static fields. Objects made in a builder are captured into locals or fields so
 * the test can reach the instances of the latest scene.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : EngineTest
{
    /// <summary>
    /// Scene builders assign this field, so after each load it refers to the PauseMenu of the
    /// newest scene.
    /// </summary>
    private PauseMenu pause;

    /// <summary>
    /// Both levels run the same builder. LevelOne is loaded and 0.1 s is run so the load has
    /// completed before the test goes on.
    /// </summary>
    private void Scenes(System.Action level)
    {
        SceneManager.AddScene("Menu", () => { });
        SceneManager.AddScene("LevelOne", () => level());
        SceneManager.AddScene("LevelTwo", () => level());
        SceneManager.LoadScene("LevelOne");
        PlayerLoop.Run(0.1f);
    }

    [Fact]
    public void EscapePausesEverythingAndResumesIt()
    {
        AudioSource music = null;
        Scenes(() =>
        {
            pause = Wire(Make<PauseMenu>());
            music = Make<AudioSource>("Music");
        });
        // Music playing and a hidden cursor are the starting state, so the test can see the first
        // Escape change them.
        music.Play();
        Cursor.visible = false;

        // The first Escape pauses: isPaused is set, the menu and cursor show, timeScale drops to 0
        // and the music stops.
        Input.Press(KeyCode.Escape);
        PlayerLoop.Frame();
        Assert.True(PauseMenu.isPaused && pause.pauseMenu.activeSelf && Cursor.visible);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(music.isPlaying);

        // The second Escape undoes all of that and also locks the cursor.
        Input.Press(KeyCode.Escape);
        PlayerLoop.Frame();
        Assert.False(PauseMenu.isPaused || pause.pauseMenu.activeSelf || Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(music.isPlaying);

        // isPaused is static, so the test checks that leaving for the menu while paused clears it
        // and restores timeScale to 1.
        pause.PauseGame();
        pause.GoToMainMenu();
        PlayerLoop.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(PauseMenu.isPaused);
    }

    [Fact]
    public void PauseMenuContinuesQuitsAndSendMenuLeavesOnEscape()
    {
        Scenes(() => pause = Wire(Make<PauseMenu>()));
        // ContinueGame loads the scene named under the PreviousScene key.
        PlayerPrefs.SetString("PreviousScene", "LevelTwo");
        pause.PauseGame();
        pause.ContinueGame();
        PlayerLoop.Frame();
        Assert.Equal("LevelTwo", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(PauseMenu.isPaused);
        // QuitGame is seen through PlayerLoop.HasQuit.
        pause.QuitGame();
        Assert.True(PlayerLoop.HasQuit);

        // SendMenu needs one frame before it answers Escape by loading Menu.
        Make<SendMenu>();
        PlayerLoop.Frame();
        Input.Press(KeyCode.Escape);
        PlayerLoop.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// The profile holds the three effects that GraphicSettings and PostProcessingController
    /// switch.
    /// </summary>
    private static PostProcessVolume Volume()
    {
        PostProcessVolume volume = Make<PostProcessVolume>();
        volume.profile = new PostProcessProfile();
        volume.profile.AddSettings<Bloom>();
        volume.profile.AddSettings<ChromaticAberration>();
        volume.profile.AddSettings<AmbientOcclusion>();
        return volume;
    }

    [Fact]
    public void GraphicButtonsSwitchEffectsAndSwapThemselves()
    {
        GraphicSettings settings = Wire(Make<GraphicSettings>());
        PostProcessVolume volume = Volume();
        // _postProcessVolume is private, so it is set by name.
        Set(settings, "_postProcessVolume", volume);
        PlayerLoop.Frame();

        // Each Off method disables its effect and swaps the visible button to the matching On
        // button. BloomOff also saves "bloomoff" under the Bloom key.
        settings.BloomOff();
        Assert.False(volume.profile.GetSetting<Bloom>().active);
        Assert.True(settings.BloomOnButton.activeSelf && !settings.BloomOffButton.activeSelf);
        Assert.Equal("bloomoff", PlayerPrefs.GetString("Bloom"));
        settings.BloomOn();
        Assert.True(volume.profile.GetSetting<Bloom>().active);
        settings.ChromeOff();
        settings.AmbientOff();
        Assert.False(volume.profile.GetSetting<ChromaticAberration>().active || volume.profile.GetSetting<AmbientOcclusion>().active);
        Assert.True(settings.ChromeOnButton.activeSelf && settings.AmbientOnButton.activeSelf);
    }

    [Fact]
    public void EffectTogglesAndVolumeCarryIntoTheNextScene()
    {
        PostProcessingController effects = null;
        SoundManager sound = null;
        Scenes(() =>
        {
            effects = Wire(Make<PostProcessingController>());
            effects.postProcessVolume = Volume();
            sound = Make<SoundManager>();
            sound.audioSlider = Make<Slider>();
            sound.audioSlider.maxValue = 100f;
        });
        // On a fresh run bloom starts on and the listener volume is 1.
        Assert.True(effects.bloomToggle.isOn);
        Assert.Equal(1f, AudioListener.volume);

        effects.bloomToggle.isOn = false;
        Assert.False(effects.postProcessVolume.profile.GetSetting<Bloom>().active);
        // The slider runs from 0 to 100 and maps onto a listener volume from 0 to 1, so a value of
        // 40 gives 0.4.
        sound.audioSlider.value = 40f;
        Assert.Equal(0.4f, AudioListener.volume, 3);

        // After the reload the builder has made new instances. They must come back with bloom off
        // and the slider at 40, while chromatic aberration, which was never touched, stays on.
        SceneManager.LoadScene("LevelTwo");
        PlayerLoop.Run(0.1f);
        Assert.False(effects.bloomToggle.isOn);
        Assert.False(effects.postProcessVolume.profile.GetSetting<Bloom>().active);
        Assert.True(effects.postProcessVolume.profile.GetSetting<ChromaticAberration>().active);
        Assert.Equal(40f, sound.audioSlider.value);
    }

    [Fact]
    public void QuitKeepsTheSwitchedTogglesForTheNextLaunch()
    {
        // The same builder runs before and after the reset, so the second run starts from whatever
        // was saved.
        System.Action level = () =>
        {
            pause = Wire(Make<PauseMenu>());
            Wire(Make<PostProcessingController>()).postProcessVolume = Volume();
            Wire(Make<OneHitToggle>());
        };
        Scenes(level);
        Object.FindObjectOfType<PostProcessingController>().bloomToggle.isOn = false;
        Object.FindObjectOfType<OneHitToggle>().OneHitToggler.isOn = true;
        pause.QuitGame();

        // Both switched toggles must keep their values after QuitGame and PlayerLoop.Reset.
        PlayerLoop.Reset();
        Scenes(level);
        Assert.False(Object.FindObjectOfType<PostProcessingController>().bloomToggle.isOn);
        Assert.True(Object.FindObjectOfType<OneHitToggle>().OneHitToggler.isOn);
    }

    [Fact]
    public void DoubleDamageToggleArmsTheNextScenesPistolAndGoldDressesTheGun()
    {
        PistolScript pistol = null;
        GoldGuns gold = null;
        Scenes(() =>
        {
            var cam = Make<Camera>("Camera");
            cam.tag = "MainCamera";
            pistol = Wire(cam.gameObject.AddComponent<PistolScript>());
            gold = Make<GoldGuns>();
            gold.Gold = new Material("Gold");
            gold.Object = new GameObject("Gun");
            gold.Object.AddComponent<MeshRenderer>().material = new Material("Plain");
            Wire(Make<DoubleDamageToggle>());
            Wire(Make<GoldToggle>());
        });
        // The pistol deals 10 damage by default.
        Assert.Equal(10f, pistol.damage);
        DoubleDamageToggle damage = Object.FindObjectOfType<DoubleDamageToggle>();
        // Each toggle is set off and then on so that a change is registered even if it already
        // started on.
        damage.damageToggle.isOn = false;
        damage.damageToggle.isOn = true;
        Object.FindObjectOfType<GoldToggle>().goldToggle.isOn = false;
        Object.FindObjectOfType<GoldToggle>().goldToggle.isOn = true;
        // The gold material goes onto the gun's renderer straight away. After the reload it is
        // still there, and turning the toggle off puts the Plain material back.
        Assert.Same(gold.Gold, gold.Object.GetComponent<MeshRenderer>().material);

        SceneManager.LoadScene("LevelTwo");
        PlayerLoop.Run(0.1f);
        Assert.Equal(20f, pistol.damage);
        Assert.Same(gold.Gold, gold.Object.GetComponent<MeshRenderer>().material);
        Object.FindObjectOfType<GoldToggle>().goldToggle.isOn = false;
        Assert.Equal("Plain", gold.Object.GetComponent<MeshRenderer>().material.name);
    }

    [Fact]
    public void CheatSwitchesSaveTheKeysAndClearDataWipesThemAndReloads()
    {
        Invincibility invincible = null;
        Scenes(() =>
        {
            invincible = Make<Invincibility>();
            Wire(Make<InvincibilityToggle>());
            Wire(Make<OneHitToggle>());
            Make<OneHit>();
            Make<DamageManager>();
            Make<ClearData>();
        });
        Toggle invincibleToggle = Object.FindObjectOfType<InvincibilityToggle>().invToggle;
        Toggle oneHitToggle = Object.FindObjectOfType<OneHitToggle>().OneHitToggler;
        Assert.False(invincibleToggle.isOn || oneHitToggle.isOn);
        invincibleToggle.isOn = oneHitToggle.isOn = true;
        // The bitwise AND is 1 only when both keys hold 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Invincible") & PlayerPrefs.GetInt("OneHit"));
        invincibleToggle.isOn = oneHitToggle.isOn = false;
        // With a default of 5, the OR is 0 only when both keys exist and both hold 0, so turning a
        // toggle off has to write 0, not delete the key.
        Assert.Equal(0, PlayerPrefs.GetInt("Invincible", 5) | PlayerPrefs.GetInt("OneHit", 5));
        // The enable methods are called directly so the test can check that their effects carry
        // into LevelTwo.
        invincible.EnableInvincibility();
        Object.FindObjectOfType<OneHit>().EnableOneHit();
        Object.FindObjectOfType<DamageManager>().EnableDoubleDamage();

        SceneManager.LoadScene("LevelTwo");
        PlayerLoop.Run(0.1f);
        Assert.True(Object.FindObjectOfType<DamageManager>().DoubleDamagedEnabled);
        Assert.True(Object.FindObjectOfType<InvincibilityToggle>().invToggle.isOn);
        Assert.True(Object.FindObjectOfType<OneHitToggle>().OneHitToggler.isOn);

        ClearData clear = Object.FindObjectOfType<ClearData>();
        // Clearing destroys the ClearData object, which Unity's overloaded bool test treats as
        // false. It also reloads the current scene, LevelTwo, with double damage off and
        // Invincible at 0.
        clear.ClearPlayerPrefsAndRestart();
        PlayerLoop.Run(0.1f);
        Assert.False(clear);
        Assert.Equal("LevelTwo", SceneManager.GetActiveScene().name);
        Assert.False(Object.FindObjectOfType<DamageManager>().DoubleDamagedEnabled);
        Assert.Equal(0, PlayerPrefs.GetInt("Invincible"));
    }

    [Fact]
    public void TabOpensTheSpawnMenuAndAChoiceMovesItsCharacterToTheSpawnPoint()
    {
        var cam = Make<Camera>("Camera");
        cam.tag = "MainCamera";
        SpawnMenu menu = Wire(Make<SpawnMenu>("Player"));
        SpawnScript gun = Wire(menu.gameObject.AddComponent<SpawnScript>());
        SpawnMenuMenu choice = Wire(Make<SpawnMenuMenu>());
        choice.SpawnPos.position = new Vector3(3f, 0f, 4f);
        choice.objectB = choice.AdvBean.transform;
        PlayerLoop.Frame();

        // Tab opens the spawn menu, pauses time and disables the spawn gun. A second Tab reverses
        // all three.
        Input.Press(KeyCode.Tab);
        PlayerLoop.Frame();
        Assert.True(SpawnMenu.isPaused && menu.pauseMenu.activeSelf && !gun.enabled);
        Assert.Equal(0f, Time.timeScale);
        Input.Press(KeyCode.Tab);
        PlayerLoop.Frame();
        Assert.False(SpawnMenu.isPaused || menu.pauseMenu.activeSelf || !gun.enabled);
        Assert.Equal(1f, Time.timeScale);

        // Only the last choice stays: AdvBean moves to the spawn point (3, 0, 4) under
        // SpawnParent, Bean goes back under storage, and AdvBeanSelected is the only selected
        // flag.
        choice.BeanSpawn();
        choice.AdvBeanSpawn();
        Assert.Equal(new Vector3(3f, 0f, 4f), choice.AdvBean.transform.position);
        Assert.Same(choice.SpawnParent.transform, choice.AdvBean.transform.parent);
        Assert.Same(choice.storage.transform, choice.Bean.transform.parent);
        Assert.True(choice.AdvBeanSelected);
        Assert.False(choice.BeanSelected || choice.DupeSelected || choice.SebinkaSelected);
    }

    [Fact]
    public void AchievementsRegisterOnlyWhileSteamRunsAndClearAll()
    {
        AchievementTouch touch = Make<AchievementTouch>();
        touch.VALUE = "ACH_TOUCH";
        var player = Player();
        // Before any SteamIntegration exists, touching does not unlock anything.
        Enter(touch, player);
        Assert.False(Unlocked("ACH_TOUCH"));

        Make<SteamIntegration>();
        PlayerLoop.Frame();
        Enter(touch, player);
        Assert.True(Unlocked("ACH_TOUCH"));
        WaitAchieve wait = Make<WaitAchieve>();
        wait.VALUE = "ACH_WAIT";
        // With a waittime of 2, ACH_WAIT is still locked at 1.9 s and unlocked by 2.1 s. By then
        // the trigger and the three EnterAchieve scripts have unlocked their achievements too.
        wait.waittime = 2;
        Enter(wait, player);
        Enter(Make<TriggerAchievement>(), player);
        Make<EnterAchieve>();
        Make<EnterAchieve2>();
        Make<EnterAchieve3>();
        PlayerLoop.Run(1.9f);
        Assert.False(Unlocked("ACH_WAIT"));
        PlayerLoop.Run(0.2f);
        Assert.True(Unlocked("ACH_WAIT") && Unlocked("ACH_WEEK2") && Unlocked("ACH_OVERFLOW") && Unlocked("ACH_LATERSKATER") && Unlocked("ACH_BAD"));

        // CLEARACHIEVEMENTS resets the stats within a frame. After Application.Quit, touching no
        // longer unlocks.
        Make<CLEARACHIEVEMENTS>();
        PlayerLoop.Frame();
        Assert.False(Unlocked("ACH_TOUCH") || Unlocked("ACH_WAIT"));
        Application.Quit();
        touch = Make<AchievementTouch>();
        touch.VALUE = "ACH_TOUCH";
        Enter(touch, player);
        Assert.False(Unlocked("ACH_TOUCH"));
    }
}
