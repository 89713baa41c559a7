/*
 * Drives the game's boss fight and ambush scripts through the stub player loop, one scenario per
 * test. Each test builds its objects with the EngineTest helpers, wakes and starts them with a
 * first PlayerLoop.Frame, then deals damage or enters a trigger and runs whole frames with Frame
 * or Run. The assertions read activeSelf flags, NavMeshAgent speeds, slider values and unlocked
 * achievements, and they bracket each scripted delay between two Run calls: the object must not
 * have changed before the first, and must have changed after the second.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so the constructor's player, Steam object and
/// KillCounter are made again for every test.
/// </summary>
public class BossTests : EngineTest
{
    private readonly GameObject player;

    public BossTests()
    {
        player = Player();
        new GameObject("Steam").AddComponent<SteamIntegration>();
        Wire(Make<KillCounter>("KCO"));
    }

    /// <summary>
    /// maxValue is set before value on purpose: Slider clamps value into its range and maxValue
    /// starts at 1, so max = 800 set the other way round would leave value at 1 rather than 800.
    /// </summary>
    private static Slider BossBar(float max)
    {
        Slider s = Make<Slider>("BossBar");
        s.maxValue = max;
        s.value = max;
        return s;
    }

    [Fact]
    public void RobotBossAttacksSpinsAndEndsAt800Damage()
    {
        var manager = new GameObject("MainManager");
        NavMeshAgent agent = manager.AddComponent<NavMeshAgent>();
        manager.AddComponent<BeanyBoyWander>();
        manager.AddComponent<Wander2>().enabled = false;
        manager.AddComponent<EnemyFollow>().player = player.transform;
        RobobeanBoss boss = Wire(Make<RobobeanBoss>("Boss"));
        boss.MainManager = boss.TheActualBoy = manager;
        RobobeanTarget target = Wire(Make<RobobeanTarget>("RoboBean"));
        target.slider = BossBar(800f);
        target.bossScript = boss;
        boss.elevator.SetActive(false);
        // The first frame gives every new component its Awake, OnEnable and Start before any
        // assertion reads state.
        PlayerLoop.Frame();

        Assert.Equal(5f, agent.speed);
        Assert.True(manager.GetComponent<EnemyFollow>().enabled);
        Assert.False(manager.GetComponent<BeanyBoyWander>().enabled);
        // Counts seconds of frames, 1/60 s each, until the agent leaves speed 5; the 21 s cap ends
        // the loop if the spin never comes, and the InRange check then fails.
        float spinAt = 0f;
        while (agent.speed == 5f && spinAt < 21f)
        {
            PlayerLoop.Frame();
            spinAt += PlayerLoop.FrameTime;
        }
        Assert.InRange(spinAt, 10f, 20.1f);
        Assert.Equal(15f, agent.speed);
        Assert.False(manager.GetComponent<EnemyFollow>().enabled);

        // 800 - 500 leaves 300 on the bar, which shows that damage goes through the slider value.
        target.TakeDamage(500f);
        Assert.Equal(300f, target.slider.value);
        // The remaining 300 brings health to exactly 0, which must switch the boss to its fast
        // wander phase.
        target.TakeDamage(300f);
        Assert.Equal(35f, agent.speed);
        Assert.True(manager.GetComponent<Wander2>().enabled);
        // Run(7.7f) is round(7.7 * 60) = 462 frames and Run(0.4f) a further 24, so TheGuy must
        // still be alive about 7.7 s after the kill and gone, with the achievement and the
        // elevator, by about 8.1 s.
        PlayerLoop.Run(7.7f);
        Assert.True(boss.TheGuy);
        PlayerLoop.Run(0.4f);
        Assert.True(Unlocked("ACH_MACHINEGARBAGE"));
        Assert.True(boss.elevator.activeSelf);
        Assert.False(boss.TheGuy);
        // Twelve more seconds show that the final phase holds: speed stays 35 and neither follow
        // nor the first wander comes back.
        PlayerLoop.Run(12f);
        Assert.Equal(35f, agent.speed);
        Assert.False(manager.GetComponent<EnemyFollow>().enabled || manager.GetComponent<BeanyBoyWander>().enabled);
    }

    [Fact]
    public void RobotBossIntroHandsOverToTheSecondPlayer()
    {
        Robobeanfight intro = Wire(Make<Robobeanfight>());
        intro.player2.SetActive(false);
        intro.realbean.SetActive(false);
        Enter(intro, player);
        PlayerLoop.Run(1.6f);
        Assert.False(intro.player1.activeSelf);
        Assert.True(intro.cutsceneobj.activeSelf);
        PlayerLoop.Run(9f);
        Assert.True(intro.player2.activeSelf && intro.realbean.activeSelf && intro.rbeanstuff.activeSelf);
        Assert.False(intro.cutsceneobj.activeSelf);
    }

    [Fact]
    public void PipeBossShakesPipesAndEachBrokenPipeStartsABreak()
    {
        SebinkaBoss boss = Wire(Make<SebinkaBoss>("BossManager"));
        boss.SebHealth = BossBar(4000f);
        NavMeshAgent ai = boss.SebinkaAI.AddComponent<NavMeshAgent>();
        boss.bossmanager = boss.gameObject;
        foreach (GameObject g in new[] { boss.shakepipe1, boss.shakepipe2, boss.shakepipe3, boss.shakepipe4, boss.break1, boss.main2, boss.finalcutscene, boss.Break1Wave1, boss.Break1Wave4 })
            g.SetActive(false);
        SebinkaHealthBar body = Wire(Make<SebinkaHealthBar>());
        body.slider = boss.SebHealth;
        PlayerLoop.Frame();

        // Health drops from 4000 to 3000; the asserts that follow pin the first pipe shake between
        // 9.9 s and 10.1 s after the hit.
        body.TakeDamage(1000f);
        PlayerLoop.Run(9.9f);
        Assert.False(boss.shakepipe1.activeSelf);
        PlayerLoop.Run(0.2f);
        Assert.True(boss.shakepipe1.activeSelf && !boss.stilpipe1.activeSelf);

        // Four pipe targets with 1 health each; ObjectType is set by name through the Set helper,
        // since the test does not assign it as a field.
        Target[] pipes = new Target[4];
        for (int i = 0; i < 4; i++)
        {
            pipes[i] = Wire(Make<Target>("Pipe" + i));
            pipes[i].SebinkaBossScript = boss;
            pipes[i].health = 1f;
            Set(pipes[i], "ObjectType", "BossPipe");
        }
        PlayerLoop.Frame();
        pipes[0].TakeDamage(1f);
        // A second hit on a pipe that has already broken must not count again, so PipesDestroyed
        // stays 1.
        pipes[0].TakeDamage(1f);
        PlayerLoop.Frame();
        Assert.Equal(1, boss.PipesDestroyed);
        Assert.True(boss.break1.activeSelf && !boss.main1.activeSelf && pipes[0].newpipe.activeSelf);
        // During a break the boss AI stands still; its speed returns to 2 once main2 is active.
        Assert.Equal(0f, ai.speed);
        // 5.1 s and then 46.7 s more put the end of the first break between about 5.1 s and 51.8 s
        // after the pipe broke.
        PlayerLoop.Run(5.1f);
        Assert.True(boss.Break1Wave1.activeSelf);
        PlayerLoop.Run(46.7f);
        Assert.True(boss.main2.activeSelf && !boss.break1.activeSelf);
        Assert.Equal(2f, ai.speed);

        // 1000 + 3000 brings the 4000 bar to 0, which within 1.1 s must start the other three
        // pipes shaking.
        body.TakeDamage(3000f);
        PlayerLoop.Run(1.1f);
        Assert.True(boss.shakepipe2.activeSelf && boss.shakepipe3.activeSelf && boss.shakepipe4.activeSelf);
        // Each remaining pipe is broken and then given 52 s, a little over the 51.8 s the first
        // break was shown to last, so every break ends before the next pipe is hit.
        for (int i = 1; i < 4; i++)
        {
            pipes[i].TakeDamage(1f);
            PlayerLoop.Run(52f);
        }
        Assert.True(boss.finalcutscene.activeSelf);
        Assert.False(boss.gameObject.activeSelf || boss.player.activeSelf || boss.canvas.activeSelf);
        // Comparing with "" rather than checking the count makes a failure print every logged
        // error.
        Assert.Equal("", string.Join("\n", PlayerLoop.Errors));
    }

    [Fact]
    public void SandboxPipeBossDiesAt4000AndTheDamageBodyFollowsItsHealth()
    {
        SebinkaHealthSandbox sandbox = Wire(Make<SebinkaHealthSandbox>());
        sandbox.slider = BossBar(4000f);
        SebinkaDamage other = Wire(Make<SebinkaDamage>());
        other.slider = BossBar(4000f);
        other.currentHealth = 4000f;
        PlayerLoop.Frame();

        // 3999 leaves 1 health, so the object must still be alive after a frame; the last 1 point
        // must destroy it by the next frame.
        sandbox.TakeDamage(3999f);
        PlayerLoop.Frame();
        Assert.True(sandbox);
        sandbox.TakeDamage(1f);
        PlayerLoop.Frame();
        Assert.False(sandbox);

        // The extra 100 after a 4000-point kill must leave health at 0, not below, and isDead set.
        other.TakeDamage(4000f);
        other.TakeDamage(100f);
        Assert.True(other.isDead);
        Assert.Equal(0f, other.currentHealth);
    }

    [Fact]
    public void CloneFightRunsFromItsEntryToThirdPlayer()
    {
        FourTwoEightAttack fight = Wire(Make<FourTwoEightAttack>());
        foreach (GameObject g in new[] { fight.Player2, fight.Player3, fight.Cutscene, fight.Cutscene2, fight.Enemy428, fight.JerryTrigger })
            g.SetActive(false);
        Enter(fight, player);
        Assert.True(fight.Cutscene.activeSelf && !fight.Player1.activeSelf);
        // The windows of 15.7 s, then 70 s, then 45 s mark the cutscene, the second player phase
        // and the hand-off to the third player.
        PlayerLoop.Run(15.7f);
        Assert.True(fight.Player2.activeSelf && fight.Enemy428.activeSelf);
        PlayerLoop.Run(70f);
        Assert.True(fight.Cutscene2.activeSelf && !fight.Player2.activeSelf);
        PlayerLoop.Run(45f);
        Assert.True(fight.Player3.activeSelf && fight.JerryTrigger.activeSelf);
        Assert.True(Unlocked("ACH_CLONECONTENTION"));
        // Entering again after the fight has ended must not replay the opening cutscene.
        Enter(fight, player);
        Assert.False(fight.Cutscene.activeSelf);
    }

    [Fact]
    public void CloneAndTreeBossesEndAtZeroHealth()
    {
        FourTwoEightTarget clone = Wire(Make<FourTwoEightTarget>());
        clone.slider = BossBar(1500f);
        clone.cutscene.SetActive(false);
        BeanstwoodHealth tree = Wire(Make<BeanstwoodHealth>());
        tree.slider = BossBar(1500f);
        PlayerLoop.Frame();

        // 1499 leaves 1 health, so the cutscene must wait for the exact last point.
        clone.TakeDamage(1499f);
        Assert.False(clone.cutscene.activeSelf);
        clone.TakeDamage(1f);
        Assert.True(clone.cutscene.activeSelf);
        Assert.False(clone.player.activeSelf || clone.canvas.activeSelf || clone.music.activeSelf || clone.itself.activeSelf);

        tree.TakeDamage(1500f);
        Assert.True(Unlocked("ACH_ALLDOWNBUTNINE"));
        Assert.False(tree.beanstwood.activeSelf || tree.UIStuff.activeSelf || tree.music.activeSelf);
        // With the break sound stopped by hand, a hit on the dead tree must not start it again, so
        // damage after death has no effect on the sound.
        tree.breaksound.Stop();
        tree.TakeDamage(10f);
        Assert.False(tree.breaksound.isPlaying);
    }

    [Fact]
    public void AmbushesAndFightEndingsSwitchPlayersOnTheirTimers()
    {
        AmmoRoomAmbush ambush = Wire(Make<AmmoRoomAmbush>());
        ambush.Player2.SetActive(false);
        ambush.Enemy428.SetActive(false);
        Enter(ambush, player);
        PlayerLoop.Run(0.6f);
        Assert.True(ambush.cutsceneobj.activeSelf && !ambush.Player.activeSelf);
        PlayerLoop.Run(12f);
        Assert.True(ambush.Player2.activeSelf && ambush.Enemy428.activeSelf && !ambush.canvas1.activeSelf);

        // The EndFight object starts inactive, so its behaviour wakes only at end.SetActive(true),
        // after its own fields and the factory and timer objects have been set up.
        var end = new GameObject("EndFight");
        end.SetActive(false);
        EndFight ending = Wire(end.AddComponent<EndFight>());
        ending.Player3.SetActive(false);
        FactoryAmbushEnd factory = Wire(Make<FactoryAmbushEnd>());
        factory.player.SetActive(false);
        Defeat428Timer timer = Wire(Make<Defeat428Timer>());
        // A 3 s timer: dead must be active, and the achievement unlocked, after 3.1 s.
        timer.timer = 3;
        timer.dead.SetActive(false);
        end.SetActive(true);
        PlayerLoop.Frame();
        Assert.False(ending.Player2.activeSelf || ending.fighttrigger.activeSelf || factory.oldplayer.activeSelf);
        PlayerLoop.Run(3.1f);
        Assert.True(timer.dead.activeSelf && Unlocked("ACH_FOURTWOSEVEN"));
        PlayerLoop.Run(15f);
        Assert.True(factory.player.activeSelf && Unlocked("ACH_POINTBLANK"));
        PlayerLoop.Run(27f);
        Assert.True(ending.Player3.activeSelf && ending.talkie.activeSelf);
    }
}
