/*
 * Tests the guns and what they hit: the pistol, the burst pistol, both shotguns, the older push
 * gun, the spawn gun, weapon selection, target types, the bridge buttons and the kill counters.
 * The constructor sets up an inactive Prefabs parent, a main camera on the player layer that each
 * weapon is added to, the KCO kill counter and Steam integration. Weapon<T> then sets each gun's
 * camera, impact prefab and player mask by field name. Shots come from pressing Mouse0 and running
 * time. The results are read from target health, clone counts, the camera's field of view and
 * achievement states.
 */
using System.Linq;
using Steamworks.Data;
using UnityEngine;
using Xunit;

public class WeaponTests : EngineTest
{
    /// <summary>
    /// This layer is given to the camera and to the shield, so the shots must ignore both.
    /// </summary>
    private const int PlayerLayer = 8;
    private readonly Camera cam;
    private readonly KillCounter kills;
    private readonly GameObject prefabs;

    public WeaponTests()
    {
        prefabs = new GameObject("Prefabs");
        // Templates made by Prefab sit under this inactive parent. Only their "(Clone)" copies are
        // counted.
        prefabs.SetActive(false);
        cam = Make<Camera>("PlayerCamera");
        cam.tag = "MainCamera";
        cam.gameObject.layer = PlayerLayer;
        kills = Wire(Make<KillCounter>("KCO"));
        new GameObject("Steam").AddComponent<SteamIntegration>();
    }

    private GameObject Prefab(string name)
    {
        var g = new GameObject(name);
        g.transform.parent = prefabs.transform;
        return g;
    }

    /// <summary>
    /// ObjectType gets the same string as the object's name, and that string chooses how the target
    /// reacts. The BoxCollider gives the rays something to hit.
    /// </summary>
    private Target MakeTarget(string type, Vector3 at, float health = 50f)
    {
        Target t = Wire(Make<Target>(type));
        t.gameObject.AddComponent<BoxCollider>();
        t.transform.position = at;
        t.health = health;
        Set(t, "ObjectType", type);
        return t;
    }

    private T Weapon<T>() where T : Component
    {
        T w = Wire(cam.gameObject.AddComponent<T>());
        Set(w, "fpsCam", cam);
        Set(w, "impactEffect", Prefab("Impact"));
        // 1 << 8 is 256, a mask that selects layer 8 only.
        Set(w, "Player", (LayerMask)(1 << PlayerLayer));
        return w;
    }

    /// <summary>
    /// The default of 0.15 s lets one shot's lockout pass before the next click.
    /// </summary>
    private static void Click(float thenRun = 0.15f)
    {
        Input.Press(KeyCode.Mouse0);
        PlayerLoop.Run(thenRun);
    }

    /// <summary>The view kicked by a shot eases back toward its start over the next seconds.</summary>
    private static void AssertViewEasesBack()
    {
        PlayerLoop.Run(5f);
        // The upper bound of 88 sits just below the 90.9 to 91 seen right after four pistol shots.
        Assert.InRange(Camera.main.fieldOfView, 60f, 88f);
    }

    [Fact]
    public void PistolPopsABeanInFiveShotsAndEachImpactGoesASecondLater()
    {
        Weapon<PistolScript>();
        Target bean = MakeTarget("InfBean", new Vector3(0f, 0f, 10f));
        PlayerLoop.Frame();

        // InfBean starts at 50 health and each hit deals 10, so the target survives four shots and
        // dies on the fifth.
        for (int i = 0; i < 4; i++) Click();
        Assert.True(bean);
        Assert.InRange(Camera.main.fieldOfView, 90.9f, 91f);
        Click(0.05f);
        Assert.False(bean);
        Assert.Equal("1", kills.counterText.text);
        // Each of the five shots left an impact clone, and 1.1 s later all of them are gone.
        Assert.Equal(5, Count("Impact(Clone)"));
        PlayerLoop.Run(1.1f);
        Assert.Equal(0, Count("Impact(Clone)"));
        AssertViewEasesBack();
    }

    [Fact]
    public void PistolDealsDoubleWhenSavedAndNothingWhilePaused()
    {
        // With the saved flag each shot deals 20, so three shots (60 damage) take the 50 health
        // bean.
        PlayerPrefs.SetInt("DoubleDamageEnabled", 1);
        PistolScript pistol = Weapon<PistolScript>();
        Target bean = MakeTarget("InfBean", new Vector3(0f, 0f, 10f));
        PlayerLoop.Frame();
        // isPaused is static. While it is set, a click produces no muzzle flash.
        PauseMenu.isPaused = true;
        Click();
        Assert.Equal(0, pistol.muzzleFlash.particleCount);

        PauseMenu.isPaused = false;
        for (int i = 0; i < 3; i++) Click();
        Assert.False(bean);
    }

    [Fact]
    public void PistolRaySkipsThePlayerLayerStopsAtItsRangeAndWaitsOutItsLockout()
    {
        PistolScript pistol = Weapon<PistolScript>();
        var shield = new GameObject("Shield") { layer = PlayerLayer };
        shield.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 0.1f);
        // The shield is on the player layer and stands in the ray's path at z = 2, so the shot
        // must pass through it.
        shield.transform.position = new Vector3(0f, 0f, 2f);
        Target near = MakeTarget("Bean", new Vector3(0f, 0f, 10f), 1000f);
        Target far = MakeTarget("Bean", new Vector3(3f, 0f, 301f), 1000f);
        PlayerLoop.Frame();

        // Two presses one frame apart land only one 10-damage hit (1000 to 990) because of the
        // lockout.
        Input.Press(KeyCode.Mouse0);
        PlayerLoop.Frame();
        Input.Press(KeyCode.Mouse0);
        PlayerLoop.Run(0.15f);
        Assert.Equal(990f, near.health);

        near.gameObject.SetActive(false);
        // The far target is about 301 units out, at (3, 0, 301). The camera is aimed along that
        // vector, and the hit must not reach it.
        cam.transform.rotation = Quaternion.LookRotation(far.transform.position);
        Click();
        Assert.Equal(1000f, far.health);
        Assert.Equal(2, pistol.muzzleFlash.particleCount);
    }

    [Fact]
    public void GunAnimatorShootsOnClickAndTheWeaponSwaysWithTheMouse()
    {
        GunController gun = Wire(Make<GunController>("Gun"));
        Animator own = gun.gameObject.AddComponent<Animator>();
        WeaponSway sway = gun.gameObject.AddComponent<WeaponSway>();
        // smooth and swayMultiplier are private and are set by name.
        Set(sway, "smooth", 8f);
        Set(sway, "swayMultiplier", 4f);
        PlayerLoop.Frame();
        // GunController's pistol animator starts in PistolIdle. A click sets the Shoot bool on the
        // gun's own Animator.
        Assert.True(gun.pistol.GetCurrentAnimatorStateInfo(0).IsName("PistolIdle"));
        Input.SetAxis("Mouse X", 1f);
        Click();
        Assert.True(own.GetBool("Shoot"));
        // A Mouse X of 1 tilts the gun between 1 and 4 degrees of yaw. With the input back at 0,
        // two seconds bring the yaw back under 0.01.
        Assert.InRange(sway.transform.localEulerAngles.y, 1f, 4f);
        Input.SetAxis("Mouse X", 0f);
        PlayerLoop.Run(2f);
        Assert.InRange(sway.transform.localEulerAngles.y, 0f, 0.01f);
    }

    [Fact]
    public void BurstPistolSwitchesOnRAndFiresThreeShots()
    {
        BurstPistol burst = Weapon<BurstPistol>();
        Target bean = MakeTarget("Bean", new Vector3(0f, 0f, 10f), 100f);
        PlayerLoop.Frame();
        // R steps through the firing modes: the first press gives SingleShot, the second gives
        // BurstShot and swaps the switch icons.
        Input.Press(KeyCode.R);
        PlayerLoop.Frame();
        Assert.True(burst.SingleShot);
        Input.Press(KeyCode.R);
        PlayerLoop.Frame();
        Assert.True(burst.BurstShot);
        Assert.True(burst.downswitch.activeSelf && !burst.upswitch.activeSelf);

        Input.Press(KeyCode.Mouse0);
        PlayerLoop.Frame();
        // One press lands the first 10 damage in the same frame (100 to 90). Within 0.25 s the
        // other two follow (down to 70), three shots in all.
        Assert.Equal(90f, bean.health);
        PlayerLoop.Run(0.25f);
        Assert.Equal(70f, bean.health);
        AssertViewEasesBack();
    }

    [Fact]
    public void ShotgunReachesThirtyUnitsForFiftyAndTheTestShotgunsSphereMarksItsHit()
    {
        Weapon<ShotgunScript>();
        Target far = MakeTarget("Bean", new Vector3(0f, 0f, 40f), 200f);
        PlayerLoop.Frame();
        // A target at 40 units is out of reach. At 20 units one blast deals 50 (200 to 150). A
        // click run of 1.1 s waits out the shotgun's lockout.
        Click(1.1f);
        Assert.Equal(200f, far.health);

        Target near = MakeTarget("Bean", new Vector3(0f, 0f, 20f), 200f);
        Click(1.1f);
        Assert.Equal(150f, near.health);

        Object.Destroy(cam.GetComponent<ShotgunScript>());
        // The field of view is reset to 60 after the removed shotgun, so the final ease-back check
        // measures only ShotgunTest.
        cam.fieldOfView = 60f;
        ShotgunTest test = Weapon<ShotgunTest>();
        test.spherePrefab = Prefab("Marker");
        // Moved 0.9 units to the side, the target is still hit for 50, and the hit leaves exactly
        // one Marker clone.
        near.transform.position = new Vector3(0.9f, 0f, 20f);
        PlayerLoop.Frame();
        Click();
        Assert.Equal(100f, near.health);
        Assert.Equal(1, Count("Marker(Clone)"));
        AssertViewEasesBack();
    }

    [Fact]
    public void OldGunPushesTargetsAndSpawnGunSpawnsWhereItHits()
    {
        GunScript gun = Wire(cam.gameObject.AddComponent<GunScript>());
        // GunScript's fields are public, so they are set directly.
        gun.fpsCam = cam;
        gun.impactEffect = Prefab("Impact");
        Target box = MakeTarget("Bean", new Vector3(0f, 0f, 10f), 100f);
        Rigidbody body = box.gameObject.AddComponent<Rigidbody>();
        PlayerLoop.Frame();
        Click();
        // One hit deals 10 and pushes the body along +z, the direction of the shot.
        Assert.Equal(90f, box.health);
        Assert.True(body.velocity.z > 0f);
        AssertViewEasesBack();

        Object.Destroy(gun);
        box.gameObject.SetActive(false);
        SpawnScript spawner = Weapon<SpawnScript>();
        spawner.Enemy = Prefab("Bean2");
        var floor = new GameObject("Floor").AddComponent<BoxCollider>();
        floor.size = new Vector3(10f, 1f, 10f);
        // The floor's top face is at y = -1.5, since its centre is at -2 and its height is 1. A
        // ray along (0, -1, 1) reaches that height at z = 1.5, and that is where the enemy clone
        // is expected.
        floor.transform.position = new Vector3(0f, -2f, 5f);
        cam.transform.rotation = Quaternion.LookRotation(new Vector3(0f, -1f, 1f));
        PlayerLoop.Frame();
        Click();
        Transform spawned = Object.FindObjectsOfType<Transform>().Single(t => t.name == "Bean2(Clone)");
        Assert.Equal(-1.5f, spawned.position.y, 3);
        Assert.Equal(1.5f, spawned.position.z, 3);
    }

    [Fact]
    public void WeaponSelectTakesKeyTwoThenLocksForASecond()
    {
        WeaponSelect select = Wire(Make<WeaponSelect>("Canvas"));
        select.script = Wire(Make<ShotgunScript>());
        select.script2 = Wire(Make<PistolScript>());
        select.BS = Wire(Make<BurstPistol>());
        // Selection starts unlocked, and a pending shotgun reload is set so the test can see a
        // switch clear it.
        select.cantselect = false;
        select.script.reload = true;
        PlayerLoop.Frame();

        // Key 2 selects the shotgun, clears its reload and shows the shotgun and its glow while
        // hiding the pistol's.
        Input.Press(KeyCode.Alpha2);
        PlayerLoop.Frame();
        Assert.True(select.ShotgunSelected);
        Assert.False(select.script.reload);
        Assert.True(select.GlowShotgun.activeSelf && select.Shotgun.activeSelf);
        Assert.False(select.GlowPistol.activeSelf || select.Pistol.activeSelf);

        // Key 1 pressed 0.5 s after a switch is ignored. After 1.1 s in total it is accepted.
        Input.Press(KeyCode.Alpha1);
        PlayerLoop.Run(0.5f);
        Assert.True(select.ShotgunSelected);
        PlayerLoop.Run(0.6f);
        Input.Press(KeyCode.Alpha1);
        PlayerLoop.Frame();
        Assert.True(select.PistolSelected);
        Assert.True(select.Pistol.activeSelf);
    }

    [Fact]
    public void InfiniteAndSandboxSelectsSwitchWeapons()
    {
        WeaponSelectInfinite infinite = Wire(Make<WeaponSelectInfinite>());
        infinite.script = Wire(Make<ShotgunScript>());
        infinite.script2 = infinite.BS = Wire(Make<PistolScript>());
        infinite.cantselect = false;
        SandboxWeaponSelect sandbox = Wire(Make<SandboxWeaponSelect>());
        sandbox.script = infinite.script;
        sandbox.script2 = infinite.script2;
        PlayerLoop.Frame();

        // Key 2 on the infinite select and key 3 on the sandbox select each switch their own
        // weapon display.
        Input.Press(KeyCode.Alpha2);
        PlayerLoop.Frame();
        Assert.True(infinite.ShotgunSelected && infinite.Shotgun.activeSelf && !infinite.Pistol.activeSelf);
        Input.Press(KeyCode.Alpha3);
        PlayerLoop.Frame();
        Assert.True(sandbox.SpawnGunSelected && sandbox.SpawnGun.activeSelf && !sandbox.Shotgun.activeSelf);
    }

    [Fact]
    public void TargetsReactByType()
    {
        CardbeanCounter counter = Make<CardbeanCounter>();
        Target card = MakeTarget("CardBoardBean", new Vector3(0f, 0f, 10f), 10f);
        card.CardbeanCounterScript = counter;
        Target dupe = MakeTarget("DupeBean", new Vector3(5f, 0f, 10f), 10f);
        dupe.smallerbeans = Prefab("SmallBeans");
        Target proof = MakeTarget("BulletProof", new Vector3(-5f, 0f, 10f), 10f);
        PlayerLoop.Frame();

        // A CardBoardBean at 10 health falls on the first 10 damage and counts one kill. A hit
        // during the FallDown state adds nothing, and after 3.1 s another hit counts again.
        card.TakeDamage(10f);
        card.TakeDamage(10f);
        Assert.Equal(1, counter.kills);
        Animator fall = Get<Animator>(card, "CardBean");
        Assert.True(fall.GetCurrentAnimatorStateInfo(0).IsName("FallDown"));
        PlayerLoop.Run(3.1f);
        card.TakeDamage(10f);
        Assert.Equal(2, counter.kills);

        // A DupeBean is destroyed and leaves a SmallBeans clone at its own x of 5.
        dupe.TakeDamage(10f);
        PlayerLoop.Frame();
        Assert.False(dupe);
        Transform small = Object.FindObjectsOfType<Transform>().Single(t => t.name == "SmallBeans(Clone)");
        Assert.Equal(5f, small.position.x);

        // A BulletProof target survives 100 damage, and the hit unlocks ACH_CANTTOUCHTHIS.
        proof.TakeDamage(100f);
        PlayerLoop.Frame();
        Assert.True(proof);
        Assert.True(new Achievement("ACH_CANTTOUCHTHIS").State);
        Assert.Empty(PlayerLoop.Errors);
    }

    [Fact]
    public void BridgeOpensFiveSecondsAfterBothButtons()
    {
        BridgeManager bridge = Wire(Make<BridgeManager>());
        bridge.animation.SetActive(false);
        Target left = MakeTarget("BridgeButton", new Vector3(0f, 0f, 10f), 1f);
        Target right = MakeTarget("BridgeButton", new Vector3(5f, 0f, 10f), 1f);
        left.bridgescript = right.bridgescript = bridge;
        PlayerLoop.Frame();
        // One button on its own does not open the bridge, even after 6 s.
        left.TakeDamage(1f);
        PlayerLoop.Run(6f);
        Assert.False(bridge.animation.activeSelf);
        // The second button turns its light green at once, and the bridge animation appears 5 to
        // 5.2 s later.
        right.TakeDamage(1f);
        Assert.True(right.greenlightaaa.activeSelf && !right.redlightaaa.activeSelf);
        PlayerLoop.Run(5.2f);
        Assert.True(bridge.animation.activeSelf);
    }

    [Fact]
    public void KillCountersShowKillsAndUnlockAtTheirCounts()
    {
        CardbeanCounter cards = Make<CardbeanCounter>();
        PlayerLoop.Frame();
        // 100 kills unlock the first tier only. At 500 kills both counter texts read "500", and 30
        // cardbean kills unlock their achievement.
        for (int i = 0; i < 100; i++) kills.AddKill();
        PlayerLoop.Frame();
        Assert.True(new Achievement("ACH_AG_EXPERT").State);
        Assert.False(new Achievement("ACH_AG_COLLECTOR").State);
        for (int i = 0; i < 400; i++) kills.AddKill();
        for (int i = 0; i < 30; i++) cards.AddKill();
        PlayerLoop.Frame();

        Assert.Equal("500", kills.counterText.text);
        Assert.Equal("500", kills.counterText2.text);
        Assert.True(new Achievement("ACH_AG_COLLECTOR").State);
        Assert.True(new Achievement("ACH_CARDBEAN").State);
        // Reset does not keep the prefs file, so the path is saved first and restored afterwards
        // to read DoubleDamageUnlocked from it.
        string file = PlayerPrefs.FilePath;
        PlayerLoop.Reset();
        PlayerPrefs.FilePath = file;
        Assert.Equal(1, PlayerPrefs.GetInt("DoubleDamageUnlocked"));
    }
}
