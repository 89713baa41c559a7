/*
 * Checks the health bar and the scripts that change it: contact and bullet damage, fight endings,
 * instant kills, kill blocks, healing cola and player movement. Level registers a scene whose
 * builder makes a HealthBar over a 100-point Slider, plus an empty DeathScreen, and then loads it.
 * Each load stores the new bar in health, so after a restart the old reference reads false and the
 * new one true. A Steam integration object is made first so that achievements can be checked with
 * Unlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HealthTests : EngineTest
{
    private readonly GameObject player;

    public HealthTests()
    {
        player = Player();
        new GameObject("Steam").AddComponent<SteamIntegration>();
        PlayerLoop.Frame();
    }

    /// <summary>
    /// Reassigned by the scene builder on every load of the level.
    /// </summary>
    private HealthBar health;

    private void Level(string name = "LevelOne")
    {
        SceneManager.AddScene(name, () =>
        {
            health = Make<HealthBar>();
            health.slider = Bar();
        });
        SceneManager.AddScene("DeathScreen", () => { });
        SceneManager.LoadScene(name);
        // Two frames let the load and the new scripts' start-up finish before the fact uses
        // health.
        PlayerLoop.Frame();
        PlayerLoop.Frame();
    }

    [Fact]
    public void EnemyContactCostsTwentyOncePerTwoSecondsAndDeathSavesTheScene()
    {
        Level();
        EnemyDamage enemy = Wire(Make<EnemyDamage>());
        enemy.healthBar = health.slider;
        PlayerLoop.Frame();
        // Five hits 0.3 s apart span 1.5 s, yet only the first costs 20; after another 0.6 s, 2.1
        // s in all, the next hit costs 20 again.
        for (int i = 0; i < 5; i++)
        {
            Hit(enemy, player);
            PlayerLoop.Run(0.3f);
        }
        Assert.Equal(80f, health.slider.value);
        PlayerLoop.Run(0.6f);
        Hit(enemy, player);
        Assert.Equal(60f, health.slider.value);

        // At zero the bar loads DeathScreen and saves the level as PreviousScene, the value the
        // menu's ContinueGame loads.
        health.SetHealth(0);
        PlayerLoop.Frame();
        Assert.Equal("DeathScreen", SceneManager.GetActiveScene().name);
        Assert.Equal("LevelOne", PlayerPrefs.GetString("PreviousScene"));
    }

    [Fact]
    public void InvincibleRefillsTheBarAndOneHitCapsIt()
    {
        Level();
        // While Invincible is 1, the bar refills to 100 within a frame; with OneHit it is capped
        // at 1 without a death.
        PlayerPrefs.SetInt("Invincible", 1);
        health.SetHealth(30);
        PlayerLoop.Frame();
        Assert.Equal(100f, health.slider.value);

        PlayerPrefs.SetInt("Invincible", 0);
        PlayerPrefs.SetInt("OneHit", 1);
        PlayerLoop.Frame();
        Assert.Equal(1f, health.slider.value);
        Assert.Equal("LevelOne", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EachContactScriptTakesItsAmountFromItsOwnPlayer()
    {
        var clone = new GameObject("FirstPerson-AIO (1)");
        var cases = new (MonoBehaviour script, GameObject by, float left)[]
        {
            (Wire(Make<EnemyDamage2>()), clone, 80f),
            (Wire(Make<SmallEnemyDamage>()), player, 95f),
            (Wire(Make<BulletDamage>()), player, 90f),
            (Wire(Make<BulletDamageAmmoRoom>()), clone, 90f),
            (Wire(Make<BulletEndFight>()), clone, 80f),
            (Wire(Make<InfiniteEnemyDamage>()), player, 80f),
        };
        // Each script damages only when hit by its own player, the original or the "(1)" clone.
        // From 100 the amounts are 20, 5, 10, 10, 20 and 20. damagenumber is set to 10 where the
        // type has a public field of that name.
        foreach (var c in cases)
        {
            Slider bar = Bar();
            Set(c.script, "healthBar", bar);
            if (c.script.GetType().GetField("damagenumber") != null) Set(c.script, "damagenumber", 10);
            // Being hit by the other player first must leave the bar at 100.
            Hit(c.script, c.by == player ? clone : player);
            Assert.Equal(100f, bar.value);
            Hit(c.script, c.by);
            Assert.Equal(c.left, bar.value);
        }
    }

    [Fact]
    public void ContactEndingsRunWhenTheBarRunsOut()
    {
        Level();
        var clone = new GameObject("FirstPerson-AIO (1)");
        BulletEndFight end = Wire(Make<BulletEndFight>());
        end.healthBar = Bar(60f);
        end.endfight.SetActive(false);
        // Two clone hits of 20 from 60 leave 20, which shows the fight ending and unlocks the
        // achievement; one hit alone is not enough.
        Hit(end, clone);
        Assert.False(end.endfight.activeSelf);
        Hit(end, clone);
        Assert.True(end.endfight.activeSelf && Unlocked("ACH_CLONECONTENTION"));

        InfiniteEnemyDamage infinite = Wire(Make<InfiniteEnemyDamage>());
        infinite.healthBar = Bar(20f);
        infinite.endcanvas.SetActive(false);
        // One hit of 20 empties a bar at 20: the end canvas shows, the player is hidden and the
        // song plays.
        Hit(infinite, player);
        Assert.True(infinite.endcanvas.activeSelf && !infinite.player.activeSelf && infinite.endsong.isPlaying);

        Bonk bonk = Wire(Make<Bonk>());
        bonk.healthBar = Bar(10f);
        // Two quick entries leave 5 of 10; 0.7 s later, another entry restarts the level, so a new
        // HealthBar replaces the old one.
        Enter(bonk, player);
        Enter(bonk, player);
        Assert.Equal(5f, bonk.healthBar.value);
        PlayerLoop.Run(0.7f);
        HealthBar before = health;
        Enter(bonk, player);
        PlayerLoop.Frame();
        Assert.False(before);
        Assert.Equal("LevelOne", SceneManager.GetActiveScene().name);

        BulletDamage bullet = Wire(Make<BulletDamage>());
        bullet.healthBar = Bar(10f);
        bullet.damagenumber = 10;
        before = health;
        // A 10 damage bullet on a bar at 10 unlocks ACH_BAD and restarts the level.
        Hit(bullet, player);
        PlayerLoop.Frame();
        Assert.True(Unlocked("ACH_BAD"));
        Assert.False(before);

        // InstaKill ignores a collider that is not the player's, but the player's entry sends the
        // game to DeathScreen.
        Make<InstaKill>().gameObject.SendMessage("OnTriggerEnter", new GameObject("Crate").AddComponent<BoxCollider>());
        PlayerLoop.Frame();
        Assert.Equal("LevelOne", SceneManager.GetActiveScene().name);
        Enter(Make<InstaKill>(), Player());
        PlayerLoop.Frame();
        Assert.Equal("DeathScreen", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void KillBlockRestartsTheSceneAndAmbushBarsSaveIt()
    {
        Level("LevelFive");
        // AmbushHealthBar saves the current level as PreviousScene within a frame.
        Make<AmbushHealthBar>().slider = Bar();
        PlayerPrefs.SetString("PreviousScene", "");
        PlayerLoop.Frame();
        Assert.Equal("LevelFive", PlayerPrefs.GetString("PreviousScene"));

        HealthBar before = health;
        // KillBlock reloads the current scene: the old bar is destroyed and a new one is built.
        Enter(Make<KillBlock>(), player);
        PlayerLoop.Frame();
        Assert.False(before);
        Assert.True(health);
    }

    [Fact]
    public void ColaDeniesAtFullHealsASecondAfterADrinkAndThirstsOnTheFifth()
    {
        ColaHeal cola = Wire(Make<ColaHeal>());
        cola.healthBar = Bar();
        cola.denied.SetActive(false);
        // At full health the cola shows denied, which is hidden again by 2.1 s.
        Enter(cola, player);
        Assert.True(cola.denied.activeSelf);
        PlayerLoop.Run(2.1f);
        Assert.False(cola.denied.activeSelf);

        // Each drink at 50 heals to 100 between 0.9 and 1.1 s after entry, times tracks the drink
        // count, and the fifth unlocks ACH_THIRSTY; 30 s separates the rounds.
        for (int drink = 1; drink <= 5; drink++)
        {
            cola.healthBar.value = 50f;
            Enter(cola, player);
            PlayerLoop.Run(0.9f);
            Assert.Equal(50f, cola.healthBar.value);
            PlayerLoop.Run(0.2f);
            Assert.Equal(100f, cola.healthBar.value);
            Assert.Equal(drink == 5, Unlocked("ACH_THIRSTY"));
            Enter(cola, player);
            Assert.Equal(drink, cola.times);
            PlayerLoop.Run(30f);
        }
    }

    [Fact]
    public void PlayerWalksSprintsAndJumpsOnlyFromTheGround()
    {
        var ground = new GameObject("Ground").AddComponent<BoxCollider>();
        ground.size = new Vector3(100f, 1f, 100f);
        ground.center = new Vector3(0f, -0.5f, 0f);
        // Layer 8 is outside groundMask 1, which covers layer 0 only, so the ground check finds
        // the ground but not the player.
        player.layer = 8;
        player.transform.position = new Vector3(0f, 1f, 0f);
        PlayerMovement move = player.AddComponent<PlayerMovement>();
        move.controller = player.AddComponent<CharacterController>();
        move.groundCheck = new GameObject("GroundCheck").transform;
        move.groundCheck.parent = player.transform;
        move.groundCheck.localPosition = new Vector3(0f, -1f, 0f);
        move.groundMask = 1;
        PlayerLoop.Run(2f);
        // After 2 s the player rests on the ground at y 1.
        Assert.Equal(1f, player.transform.position.y, 1);

        Input.SetAxis("Vertical", 1f);
        PlayerLoop.Frame();
        float z = player.transform.position.z;
        PlayerLoop.Run(1f);
        Assert.Empty(PlayerLoop.Errors);
        // Walking covers 3 units per second, and holding LeftShift raises it to 7.
        Assert.Equal(3f, player.transform.position.z - z, 1);
        Input.Hold(KeyCode.LeftShift, true);
        PlayerLoop.Frame();
        z = player.transform.position.z;
        PlayerLoop.Run(1f);
        Assert.Equal(7f, player.transform.position.z - z, 1);
        Input.SetAxis("Vertical", 0f);
        PlayerLoop.Frame();
        // The jump starts from the ground; the press at frame 15 is in the air and must not add
        // height, so the peak stays between 1.8 and 2.1 and the player lands back at 1.
        Input.Press(KeyCode.Space);
        float top = 0f;
        for (int i = 0; i < 60; i++)
        {
            if (i == 15) Input.Press(KeyCode.Space);
            PlayerLoop.Frame();
            // A lerp with t of 1 or 0 keeps the highest y seen, acting as a running maximum.
            top = Mathf.Lerp(top, player.transform.position.y, player.transform.position.y > top ? 1f : 0f);
        }
        Assert.InRange(top, 1.8f, 2.1f);
        Assert.Equal(1f, player.transform.position.y, 1);
    }
}
