/*
 * Checks enemy scripts under the test engine: turret and gun fire, spawners, trigger-driven show
 * and hide scripts, self-destroying bullets, impact sounds and navigation. Bullet and enemy
 * templates sit under an inactive Prefabs object, so only their spawned copies are active and
 * counted. Spawned copies are found by their "(Clone)" names. PlayerLoop.Run advances time so that
 * timers reach their next step before each assertion.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : EngineTest
{
    private readonly GameObject player;
    /// <summary>
    /// Inactive parent for the templates, so children under it are inactive in the hierarchy.
    /// </summary>
    private readonly GameObject prefabs;

    public EnemyTests()
    {
        player = Player();
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
    }

    private GameObject Bullet()
    {
        var bullet = new GameObject("Bullet");
        bullet.AddComponent<Rigidbody>();
        bullet.transform.parent = prefabs.transform;
        return bullet;
    }

    /// <summary>
    /// Instantiate appends "(Clone)" to copies, which separates fired bullets from the template.
    /// </summary>
    private static Rigidbody[] Bullets() =>
        Object.FindObjectsOfType<Rigidbody>().Where(b => b.name == "Bullet(Clone)").ToArray();

    [Fact]
    public void TurretFiresAlongItsForwardOnlyAfterThePlayerEnters()
    {
        ShootyBeans turret = Wire(Make<ShootyBeans>("Turret"));
        turret.bullet = Bullet();
        turret.firstint = turret.secondint = 1f;
        // The turret faces +x while the player stands at (10, 0, 10); the shot must travel along
        // +x at 35 while the enemy transform turns toward the player, giving positive z.
        turret.transform.rotation = Quaternion.LookRotation(Vector3.right);
        player.transform.position = new Vector3(10f, 0f, 10f);
        PlayerLoop.Run(2f);
        // Neither waiting before any entry nor a non-player entering may produce a shot.
        Enter(turret, new GameObject("Crate"));
        PlayerLoop.Run(2f);
        Assert.Empty(Bullets());

        Enter(turret, player);
        // The first shot comes within 1.1 s of the entry and a second one a second later, matching
        // the 1 s intervals.
        PlayerLoop.Run(1.1f);
        Rigidbody shot = Assert.Single(Bullets());
        Assert.Equal(35f, shot.velocity.x, 3);
        Assert.True(shot.transform.position.x > 0.5f);
        Assert.True(turret.enemy.forward.z > 0.5f);
        PlayerLoop.Run(1f);
        Assert.Equal(2, Bullets().Length);
    }

    [Fact]
    public void PipeTurretBurstsTwentySixShotsAfterItsCharge()
    {
        SebinkaGun gun = Wire(Make<SebinkaGun>());
        gun.bullet = Bullet();
        PlayerLoop.Frame();
        // The first entry starts the charge sound with no shots for 0.6 s; after another entry, 26
        // bullets exist within 4 s.
        Enter(gun, player);
        PlayerLoop.Run(0.6f);
        Assert.Empty(Bullets());
        Assert.True(gun.guncharge.isPlaying);
        Enter(gun, player);
        PlayerLoop.Run(4f);
        Assert.Equal(26, Bullets().Length);
    }

    [Fact]
    public void SpawnersAndBulletsAppearAndVanishOnTheirRules()
    {
        SpawnEnemy spawner = Make<SpawnEnemy>();
        spawner.SmallEnemy = new GameObject("Small");
        spawner.SmallEnemy.transform.parent = prefabs.transform;
        // With a spawn every 2 s, two copies exist by 4.1 s.
        spawner.spawntime = 2;
        PlayerLoop.Run(4.1f);
        Assert.Equal(2, Count("Small(Clone)"));

        EnemySpawn wave = Wire(Make<EnemySpawn>());
        wave.enemy.SetActive(false);
        // Pointing thisscript at its own object lets the entry hide the trigger after showing the
        // enemy.
        wave.thisscript = wave.gameObject;
        RemoveObject remover = Wire(Make<RemoveObject>());
        Enter(wave, player);
        // RemoveObject does the opposite: entering hides both its enemy and its thisscript object.
        Enter(remover, player);
        Assert.True(wave.enemy.activeSelf && !wave.gameObject.activeSelf);
        Assert.False(remover.enemy.activeSelf || remover.thisscript.activeSelf);

        DestroyObject bullet = Make<DestroyObject>();
        // A hit from an object tagged Blargh leaves the bullet in place; a hit from the player
        // destroys it by the next frame.
        Hit(bullet, new GameObject("Ally") { tag = "Blargh" });
        PlayerLoop.Frame();
        Assert.True(bullet);
        Hit(bullet, player);
        PlayerLoop.Frame();
        Assert.False(bullet);
    }

    [Fact]
    public void ImpactSoundsFollowTheSpeedWithAPause()
    {
        ImpactSound crate = Wire(Make<ImpactSound>());
        // Speed 2 plays nothing and 5 plays only the light sound. A hit at 20 right after is
        // ignored, and after 0.25 s the hard sound plays, so sounds are spaced by a pause.
        Hit(crate, player, 2f);
        Assert.False(crate.lightimpact.isPlaying);
        Hit(crate, player, 5f);
        Assert.True(crate.lightimpact.isPlaying && !crate.hardimpact.isPlaying);
        Hit(crate, player, 20f);
        Assert.False(crate.hardimpact.isPlaying);
        PlayerLoop.Run(0.25f);
        Hit(crate, player, 20f);
        Assert.True(crate.hardimpact.isPlaying);
    }

    [Fact]
    public void FollowerReachesThePlayerAndWanderersPickNearbyPoints()
    {
        EnemyFollow follower = Make<EnemyFollow>("Follower");
        follower.player = player.transform;
        // At 1 s the step volume reads 0.5; by 2.1 s the agent, at 1.5 per second, has covered the
        // 3 units and the volume drops to 0.
        follower.gameObject.AddComponent<NavMeshAgent>().speed = 1.5f;
        AudioSource steps = follower.gameObject.AddComponent<AudioSource>();
        follower.gameObject.AddComponent<VolumeFromSpeed>();
        player.transform.position = new Vector3(0f, 0f, 3f);
        PlayerLoop.Run(1f);
        Assert.Equal(0.5f, steps.volume, 3);
        PlayerLoop.Run(1.1f);
        Assert.Equal(0f, Vector3.Distance(follower.transform.position, player.transform.position), 3);
        Assert.Equal(0f, steps.volume);

        Wander2 wanderer = Make<Wander2>("Wanderer");
        wanderer.wanderRadius = 4f;
        wanderer.wanderTimer = 1f;
        // Speed 100 lets each leg finish at once, so position shows the picked point: within 4 of
        // the origin at 0.2 s, unchanged until the 1 s timer, then a new point within 4.
        wanderer.gameObject.AddComponent<NavMeshAgent>().speed = 100f;
        BeanyBoyWander beany = wanderer.gameObject.AddComponent<BeanyBoyWander>();
        // Kept off until the Wander2 checks are done, then run alone with a 2 unit radius; it must
        // move within 0.5 s although its timer is 5 s.
        beany.enabled = false;
        PlayerLoop.Run(0.2f);
        Vector3 first = wanderer.transform.position;
        Assert.InRange(first.magnitude, 0.01f, 4f);
        PlayerLoop.Run(0.5f);
        Assert.Equal(first, wanderer.transform.position);
        PlayerLoop.Run(0.5f);
        Assert.InRange(Vector3.Distance(first, wanderer.transform.position), 0.01f, 4f);

        wanderer.enabled = false;
        beany.wanderRadius = 2f;
        beany.wanderTimer = 5f;
        beany.enabled = true;
        Vector3 before = wanderer.transform.position;
        PlayerLoop.Run(0.5f);
        Assert.InRange(Vector3.Distance(before, wanderer.transform.position), 0.01f, 2f);
    }
}
