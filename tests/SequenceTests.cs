/*
 * Runs scripted level sequences on the simulated player loop and checks their timelines. The tests
 * cover the first battle's door and eight waves, a pause in the middle of that battle, the chain
 * of scene changers from the intro to the credits, and a sweep that triggers every sequence script
 * at once. Each test builds its objects, runs one frame, enters triggers with the player made in
 * the constructor, and then advances simulated time with PlayerLoop.Run. The constructor also
 * makes a SteamIntegration because the achievement assertions depend on it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SequenceTests : EngineTest
{
    /// <summary>
    /// xUnit builds a new instance of the class for each test, so each test gets its own player
    /// object.
    /// </summary>
    private readonly GameObject player;

    public SequenceTests()
    {
        player = Player();
        // Achievements register only while a SteamIntegration exists, so it is made before any
        // test checks Unlocked.
        Make<SteamIntegration>();
    }

    private FirstBattle Battle()
    {
        FirstBattle battle = Wire(Make<FirstBattle>());
        // All eight waves start inactive so that the tests can see the moment the battle timeline
        // turns each one on.
        foreach (GameObject wave in new[] { battle.wave1, battle.wave2, battle.wave3, battle.wave4, battle.wave5, battle.wave6, battle.wave7, battle.wave8 })
            wave.SetActive(false);
        return battle;
    }

    /// <summary>
    /// The door animator's current state name shows whether the battle has closed the door or
    /// opened it again.
    /// </summary>
    private static Animator Door(FirstBattle battle) =>
        Get<Animator>(battle, "Door");

    [Fact]
    public void FirstBattleClosesTheDoorRunsItsWavesAndOpensItOnce()
    {
        FirstBattle battle = Battle();
        PlayerLoop.Frame();
        // A non-player object entering the trigger must not start the battle.
        Enter(battle, new GameObject("Crate"));
        Assert.False(battle.alreadyPlayed);

        Enter(battle, player);
        // The player's entry closes the door and starts both sounds at once, without waiting a
        // frame.
        Assert.True(Door(battle).GetCurrentAnimatorStateInfo(0).IsName("Close"));
        Assert.True(battle.slam.isPlaying && battle.sbeech.isPlaying);
        // Wave 1 appears between 27.9 and 28.1 seconds after the player enters.
        PlayerLoop.Run(27.9f);
        Assert.False(battle.wave1.activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.True(battle.wave1.activeSelf);
        // By 28.1 + 48.1 = 76.2 seconds the eighth wave is active.
        PlayerLoop.Run(48.1f);
        Assert.True(battle.wave8.activeSelf);
        // A second entry during the fight does not restart it. 12.1 seconds later the waves are
        // gone, the door is open and the achievement is unlocked.
        Enter(battle, player);
        PlayerLoop.Run(12.1f);
        Assert.DoesNotContain(new[] { battle.wave1, battle.wave4, battle.wave8 }, w => w.activeSelf);
        Assert.True(Door(battle).GetCurrentAnimatorStateInfo(0).IsName("Open"));
        Assert.True(Unlocked("ACH_YEAHTHAT"));
        // Another 30 seconds show that the battle does not play a second time.
        PlayerLoop.Run(30f);
        Assert.False(battle.wave1.activeSelf);
        Assert.Empty(PlayerLoop.Errors);
    }

    [Fact]
    public void APauseFreezesTheTimeline()
    {
        FirstBattle battle = Battle();
        PauseMenu pause = Wire(Make<PauseMenu>());
        PlayerLoop.Frame();
        Enter(battle, player);
        // The battle runs for 20 s, pauses for 30 s, then runs for 7.9 s. That gives 27.9 s of
        // unpaused time, just short of wave 1's mark, so the paused span must not count. The extra
        // 0.2 s then brings the wave on.
        PlayerLoop.Run(20f);
        pause.PauseGame();
        PlayerLoop.Run(30f);
        pause.ResumeGame();
        PlayerLoop.Run(7.9f);
        Assert.False(battle.wave1.activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.True(battle.wave1.activeSelf);
    }

    [Fact]
    public void SceneChangersLoadTheirScenesAndTheLastSceneStays()
    {
        SceneSwitch door = null;
        // LevelOne and Credits both assign door, so door always points to the SceneSwitch in the
        // scene loaded most recently.
        SceneManager.AddScene("Menu", () => { });
        SceneManager.AddScene("INTRO", () => Wire(Make<IntroCutscene>()));
        SceneManager.AddScene("LevelOne", () => door = Wire(Make<SceneSwitch>()));
        SceneManager.AddScene("LevelTwo", () => Wire(Make<SceneSwitchEnter>()));
        SceneManager.AddScene("LevelThree", () => Wire(Make<LevelSixConfront>()));
        SceneManager.AddScene("LevelFour", () => Wire(Make<JerryOneIntro>()));
        SceneManager.AddScene("Credits", () => door = Wire(Make<SceneSwitch>()));
        SceneManager.LoadScene("INTRO");
        PlayerLoop.Frame();
        // The intro holds for 44 s and hands over to LevelOne within the next second.
        PlayerLoop.Run(44f);
        Assert.Equal("INTRO", SceneManager.GetActiveScene().name);
        PlayerLoop.Run(1f);
        Assert.Equal("LevelOne", SceneManager.GetActiveScene().name);

        // Entering the LevelOne switch shows its Loading object at once, and within 0.1 s the
        // active scene is LevelThree, not LevelTwo.
        Enter(door, player);
        Assert.True(door.Loading.activeSelf);
        PlayerLoop.Run(0.1f);
        Assert.Equal("LevelThree", SceneManager.GetActiveScene().name);
        Enter(UnityEngine.Object.FindObjectOfType<LevelSixConfront>(), player);
        PlayerLoop.Run(138f);
        Assert.Equal("LevelFour", SceneManager.GetActiveScene().name);
        Enter(UnityEngine.Object.FindObjectOfType<JerryOneIntro>(), player);
        PlayerLoop.Run(124f);
        Assert.True(Unlocked("ACH_ADMIRER"));
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);

        // The switch in the credits scene leaves the scene unchanged and logs exactly one error. A
        // SceneSwitchEnter1 then returns the game to Menu within one frame.
        Enter(door, player);
        PlayerLoop.Frame();
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);
        Assert.Single(PlayerLoop.Errors);
        Make<SceneSwitchEnter1>();
        PlayerLoop.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EverySequenceRunsItsWholeTimelineWithoutAnError()
    {
        Type[] sequences =
        {
            typeof(AlarmFight), typeof(AmmoRoomFight), typeof(AudioBox), typeof(BatteryEquip), typeof(ChaseIntro),
            typeof(Cinemafight), typeof(FactoryBasementElevator), typeof(FactoryBasementFight), typeof(FactoryLift),
            typeof(FixGun), typeof(GeneratorPowerOn), typeof(HolsterPistol), typeof(UnHolsterPistol), typeof(PickupGun),
            typeof(InfiniteWaves), typeof(Intro), typeof(IntroCutsceneScript), typeof(IntroDoorWeee), typeof(IntroGlass),
            typeof(JerryComms), typeof(JerryIntro), typeof(JerryMission), typeof(JerryOneWakeup), typeof(JerryVentTalkie),
            typeof(JerryWinkaConvo), typeof(JerryWinkaConvo2), typeof(Level3Start), typeof(LevelSevenIntro),
            typeof(ShootingRange), typeof(WinkyEntrance), typeof(pingbeep), typeof(unauthorizedscene), typeof(WalkieAnim),
            typeof(WalkieGrab), typeof(EnterAnim), typeof(PlayAnimation), typeof(WaitPlayAnim), typeof(WaitOn),
            typeof(WaitOn1), typeof(WaitRemove), typeof(WaitRemoveObject), typeof(TriggerOnOff),
        };
        // AddComponent is generic, so reflection builds the call for each runtime Type. Each
        // script goes on its own GameObject, named after its type.
        MonoBehaviour[] scripts = sequences.Select(t =>
            Wire((MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(new GameObject(t.Name), null))).ToArray();
        // Cinemafight and FixGun need extra references: a speech script, and a WeaponSelect on
        // FixGun's Canvas. The WeaponSelect is disabled here so the test can see FixGun enable it.
        Cinemafight cinema = scripts.OfType<Cinemafight>().Single();
        cinema.script = Wire(Make<PickupCardSpeech>());
        FixGun fix = scripts.OfType<FixGun>().Single();
        WeaponSelect select = Wire(fix.Canvas.AddComponent<WeaponSelect>());
        select.script = Wire(Make<ShotgunScript>());
        select.script2 = Wire(Make<PistolScript>());
        select.enabled = false;
        // Camera.main finds a camera by the MainCamera tag.
        Make<Camera>().tag = "MainCamera";
        Wire(Make<KillCounter>("KCO"));
        PlayerLoop.Frame();

        // The player enters every script at once. After 15 s FixGun is entered again, which must
        // enable weapon selection.
        foreach (MonoBehaviour s in scripts) Enter(s, player);
        PlayerLoop.Run(15f);
        Enter(fix, player);
        Assert.True(select.enabled);
        PlayerLoop.Run(180f);

        // Comparing the joined error list with an empty string makes a failure print every logged
        // error.
        Assert.Equal("", string.Join("\n", PlayerLoop.Errors));
        Assert.True(Unlocked("ACH_FITTED"));
    }
}
