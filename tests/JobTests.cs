/*
 * Drives the example's scene through Program.Command as the input loop would, mixed with direct
 * calls on components, and checks the results through object names, components and Host.Drawn. The
 * constructor resets the scripts' static flags and counter and reloads the scene, because static
 * fields outlive each test instance and Host is one shared static; the assembly attribute keeps
 * tests from running in parallel for the same reason. Most tests first click the Play button and
 * then check state between commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job through the example's scene and commands, as the start joins the scripts.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        // LoadScene leaves these statics alone, so without this line pickups from one test would
        // carry over into the next.
        Collectable.one = Collectable.two = Collectable.three = collectable_last.three = false;
        Fight.countcol = 0;
        Program.LoadScene();
    }

    /// <summary>
    /// Gives null for inactive objects, which is how the tests check that something is hidden.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    static T Get<T>(string name) => Find(name).GetComponent<T>();

    /// <summary>
    /// Unlike Find, this counts every object with the name, active or not; clone names such as
    /// Bullet(Clone) repeat.
    /// </summary>
    static GameObject[] All(string name) => Host.Scene.Where(g => g.name == name).ToArray();

    static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>
    /// The menu test takes (400, 90) as a point inside the start button; Command runs one frame
    /// after the click.
    /// </summary>
    static void Play() => Run("click 400 90");

    /// <summary>
    /// Each axis may differ by less than 0.01.
    /// </summary>
    static void AssertAt(float x, float y, float z, GameObject g)
    {
        Vector3 p = g.transform.position;
        Assert.Equal(new[] { x, y, z }, new[] { p.x, p.y, p.z }, (a, b) => System.Math.Abs(a - b) < 0.01f);
    }

    [Fact]
    public void MenuHidesThePlayUntilStartPlayingIsClicked()
    {
        start menu = Get<start>("GUI");
        Assert.Null(Find("Player"));
        Assert.Null(Find("Zombie (1)"));
        // (10, 10) lies outside the button, so the game stays in the menu.
        Run("click 10 10");
        Assert.Equal(State.MENU, menu.gameStatus);
        Assert.Null(Find("Player"));
        Play();
        Assert.Equal(State.PLAYING, menu.gameStatus);
        Assert.NotNull(Find("Player"));
        Assert.NotNull(Find("Zombie (1)"));
    }

    [Fact]
    public void HoldingMouse0FiresAtMostOneRoundPerTenthOfASecondUnlessShiftIsHeld()
    {
        Play();
        // With Shift held, 15 frames give no bullet; the next 25 frames give 4 or 5, which leaves
        // room for where the 0.1 s steps fall.
        Run("hold LeftShift", "hold Mouse0", "wait 0.3");
        Assert.Empty(All("Bullet(Clone)"));
        Run("release LeftShift", "wait 0.5", "release Mouse0");
        GameObject[] bullets = All("Bullet(Clone)");
        Assert.InRange(bullets.Length, 4, 5);
        Assert.Equal(30 - bullets.Length, Get<Shooter>("Player").rounds);
        Assert.All(bullets, b => Assert.True(b.transform.position.z > Find("MainCamera").transform.position.z + 2.9f));
    }

    [Fact]
    public void ReloadSlidesTheGunOutAndBackThenRefillsWithNoFiringMeanwhile()
    {
        Play();
        Shooter shooter = Get<Shooter>("Player");
        // A short press of R at a full 30 rounds starts no reload.
        Run("hold R", "wait 0.1", "release R");
        Assert.False(shooter.reloading);
        foreach (string key in new[] { "R", "Mouse0" })
        {
            // The first pass reloads by R at 29 rounds, the second by firing at 0 rounds. Mouse0
            // stays held throughout, so unchanged rounds after 2.4 s show that nothing fired.
            shooter.rounds = key == "R" ? 29 : 0;
            Run("hold " + key, "hold Mouse0", "wait 1.2");
            Assert.True(shooter.reloading);
            Assert.Equal(-1.6f, Find("Gun").transform.localPosition.x, 0.01f);
            Run("wait 1.2", "release " + key, "release Mouse0");
            Assert.Equal(key == "R" ? 29 : 0, shooter.rounds);
            Run("wait 0.5");
            Assert.Equal(30, shooter.rounds);
            Assert.Equal(0.4f, Find("Gun").transform.localPosition.x, 0.01f);
        }
    }

    [Fact]
    public void BulletTakesHPFromAZombieAndLeavesBloodOrIsOnlyRemoved()
    {
        Play();
        // hit takes the first active Bullet(Clone); the blood and the bullet's removal are already
        // there when Touch returns.
        Run("hold Mouse0", "wait 0.15", "release Mouse0", "hit Bullet(Clone), Zombie (1)");
        Assert.InRange(Get<IDamagable>("Zombie (1)").HP, 931, 970);
        Assert.Single(All("Blood(Clone)"));
        Assert.Empty(All("Bullet(Clone)"));
        // A bullet that hits the floor leaves no blood.
        Run("wait 0.2", "hold Mouse0", "wait 0.02", "release Mouse0", "hit Bullet(Clone), Floor");
        Assert.Empty(All("Bullet(Clone)"));
        Assert.Single(All("Blood(Clone)"));
    }

    [Fact]
    public void ZombieChasesWithin25AndBitesWithin2EveryTwoSeconds()
    {
        Play();
        Transform player = Find("Player").transform, zombie = Find("Zombie (1)").transform;
        float before = Vector3.Distance(player.position, zombie.position);
        Run("wait 0.5");
        // Zombie (1) starts about 9.9 from the player (√(9.64² + 2.36²)), inside 25, and closes
        // 0.4 to 0.45 in 25 frames; Zombie (12), about 46 away, does not move.
        Assert.InRange(Vector3.Distance(player.position, zombie.position), before - 0.45f, before - 0.4f);
        AssertAt(30, 0, 30, Find("Zombie (12)"));
        zombie.position = player.position + new Vector3(1, 0, 0);
        IDamagable hp = Get<IDamagable>("Player");
        // The first bite lands between 1.4 and 1.6 s, and the next not within the following 1.8 s
        // but by 2.1 s.
        Run("wait 1.4");
        Assert.Equal(100, hp.HP);
        Run("wait 0.2");
        Assert.InRange(hp.HP, 71, 90);
        float once = hp.HP;
        Run("wait 1.8");
        Assert.Equal(once, hp.HP);
        Run("wait 0.3");
        Assert.InRange(once - hp.HP, 10, 29);
    }

    [Fact]
    public void DeadZombieStopsRunsOnDeadAndIsRemovedSevenSecondsLater()
    {
        Play();
        int deaths = 0;
        // The callback is set before the kill, so it counts exactly one death.
        Get<ZombieAnimation>("Zombie (1)").onDead = () => deaths++;
        Get<IDamagable>("Zombie (1)").TakeDamage(1000);
        Run("wait 0.02");
        Vector3 at = Find("Zombie (1)").transform.position;
        Run("wait 6.8");
        Assert.Equal(1, deaths);
        Assert.Null(Get<ZombieControl>("Zombie (1)"));
        Assert.Equal(at, Find("Zombie (1)").transform.position);
        Run("wait 0.3");
        Assert.Null(Find("Zombie (1)"));
    }

    [Fact]
    public void PlayerDeathLosesTheGameAndCoversTheScreen()
    {
        Play();
        Get<IDamagable>("Player").TakeDamage(100);
        Run("wait 0.02");
        Assert.Equal(State.LOST, Get<start>("GUI").gameStatus);
        // 800 by 600 is the stub's fixed screen size.
        Assert.Contains(("texture YouLost", new Rect(0, 0, 800, 600)), Host.Drawn);
        Assert.Null(Find("Player"));
    }

    [Fact]
    public void KeyFMakesEveryZombieAttackAndGKillsThem()
    {
        Play();
        // Taken after Play, so only active zombies count; ArenaGate also has the tag but no
        // ZombieAnimation.
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Respawn").Where(g => g.GetComponent<ZombieAnimation>() != null).ToArray();
        Assert.All(zombies, z => Assert.False(z.GetComponent<Animation>().isPlaying));
        Run("hold F", "wait 0.02", "release F");
        Assert.All(zombies, z => Assert.True(z.GetComponent<Animation>().isPlaying));
        Run("hold G", "wait 0.02");
        Assert.All(zombies, z => Assert.Null(z.GetComponent<ZombieControl>()));
    }

    [Fact]
    public void PickupsBobAndSpinThenRunTheirEntriesAndTheThirdClearsTheWell()
    {
        Play();
        Transform pickup = Find("collectable1").transform;
        Quaternion turned = pickup.rotation;
        Run("wait 0.5");
        // Half a second moves collectable1 from z -10 to -9.9 and turns it.
        AssertAt(-20, 1, -9.9f, pickup.gameObject);
        Assert.NotEqual(turned, pickup.rotation);
        Run("hit Player, collectable1");
        // The y > 0 filter leaves out the boss's clones, which spawn at y -50.
        Assert.Equal(2, All("Zombie(Clone)").Count(z => z.transform.position.y > 0));
        Assert.True(Collectable.one);
        Run("hit Player, collectable2");
        Assert.Equal(1.55f, Get<BarrierDoor>("BarrierDoor").dst);
        // The last object in the scene is the zombie that collectable2 spawned; killing it moves
        // the door's dst from 1.55 to -1.05 at once.
        Host.Scene[^1].GetComponent<IDamagable>().TakeDamage(1000);
        Assert.Equal(-1.05f, Get<BarrierDoor>("BarrierDoor").dst);
        Run("hit Player, collectable3");
        Assert.Equal(-4.5f, Get<BarrierDoor>("BarrierDoor2").dst);
        Assert.True(Collectable.two && Collectable.three);
        Assert.Equal(3, Fight.countcol);
        // The removals only show after a frame runs.
        Run("wait 0.02");
        Assert.Null(Find("collectable3"));
        Assert.Null(Find("well"));
        Assert.Null(Find("music"));
        Assert.NotNull(Find("music2"));
    }

    [Fact]
    public void DoorsEaseToDstAndZombie12OpensTheThird()
    {
        Play();
        Get<BarrierDoor>("BarrierDoor").dst = 10;
        Run("wait 0.02");
        // One frame moves the door just 0.5 of the way to 10, so it eases rather than jumps.
        Assert.Equal(0.5f, Find("BarrierDoor").transform.position.y, 0.001f);
        Get<ZombieAnimation>("Zombie (12)").Die();
        // Die changes the third door's dst at once, with no frame.
        Assert.Equal(-2.5f, Get<BarrierDoor>("BarrierDoor3").dst);
    }

    [Fact]
    public void LowerGateOpensForThePlayerOnlyAtThreePickups()
    {
        Play();
        // countcol is set directly so the pickups can be skipped; 2 is too few, and at 3 a zombie
        // still does not open the gate.
        Fight.countcol = 2;
        Run("hit Player, lower");
        Fight.countcol = 3;
        Run("hit Zombie (1), lower");
        Assert.NotNull(Find("lower"));
        Run("hit Player, lower");
        Assert.Null(Find("lower"));
    }

    [Fact]
    public void TeleportTakesThePlayerToTheArena()
    {
        Play();
        Run("hit Player, teleport");
        Assert.Null(Find("Floor"));
        AssertAt(0, -50, 0, Find("Player"));
    }

    [Fact]
    public void ArenaGateOpensOnlyAfterTheThreePickups()
    {
        Play();
        // The player starts at arena level; without the pickups the gate sends it back to the
        // start point.
        Find("Player").transform.position = new Vector3(0, -50, 0);
        Run("hit Player, ArenaGate");
        AssertAt(2.36f, 2.36f, -6.9f, Find("Player"));
        Run("hit Player, collectable1", "hit Player, collectable2", "hit Player, collectable3", "hit Player, ArenaGate");
        Assert.Null(Find("ArenaGate"));
    }

    [Fact]
    public void BossSpawnsEveryFiveSecondsAndSummonEveryThree()
    {
        Play();
        Run("wait 0.02");
        GameObject[] clones = All("Zombie(Clone)");
        // One frame after Play, the boss has one clone at the arena spawn point (0, -50, 0).
        AssertAt(0, -50, 0, Assert.Single(clones));
        Run("wait 2.9");
        Assert.Single(All("Zombie(Clone)"));
        // By about 6.2 s there are four: two at the spawn point and two summoned inside x -16..-1
        // and z -12..-1.
        Run("wait 3.3");
        clones = All("Zombie(Clone)");
        Assert.Equal(4, clones.Length);
        Assert.Equal(2, clones.Count(z => z.transform.position.x == 0 && z.transform.position.z == 0));
        Assert.All(clones.Where(z => z.transform.position.x != 0), z =>
        {
            Assert.Equal(-50, z.transform.position.y);
            Assert.InRange(z.transform.position.x, -16, -1);
            Assert.InRange(z.transform.position.z, -12, -1);
        });
    }

    [Fact]
    public void BossDeathKillsTheZombiesAndRaisesThePillarWithOneFirework()
    {
        Play();
        // The flags are set directly, so the gate opens without any pickup.
        Collectable.one = Collectable.two = Collectable.three = true;
        Run("hit Player, ArenaGate");
        Get<IDamagable>("Boss").TakeDamage(1000);
        Run("wait 0.02");
        Assert.True(Get<Light>("ShulPul").enabled);
        Assert.Null(Get<ZombieControl>("Zombie (1)"));
        Assert.Null(Get<summon>("Boss"));
        Assert.NotNull(Find("Explosion(Clone)"));
        // The pillar rises, and the single firework appears between about 2.5 and 3.5 s after the
        // boss dies, not by 1.5 s.
        Run("wait 1.5");
        Assert.Empty(All("Fireworks(Clone)"));
        Run("wait 1");
        Assert.Equal(0.75f, Find("Pillar").transform.localPosition.y, 0.01f);
        Run("wait 1");
        Assert.Single(All("Fireworks(Clone)"));
    }

    [Fact]
    public void HudBarsScaleWithHPAndRounds()
    {
        Play();
        Get<IDamagable>("Player").TakeDamage(25);
        Get<Shooter>("Player").rounds = 12;
        Run("wait 0.02");
        Assert.Contains(("texture ammo", new Rect(0, 0, 600, 30)), Host.Drawn);
        Assert.Contains(("texture blue", new Rect(0, 570, 320, 600)), Host.Drawn);
    }

    [Fact]
    public void PlayerTouchingTheTableMovesTheDiamondsAndMvoeRaisesTheTable()
    {
        Play();
        Run("hit Player, Table");
        AssertAt(-3.8f, -59.3f, -10.8f, Find("Diamond1"));
        AssertAt(-3.8f, -59.3f, -8.86f, Find("Diamond2"));
        AssertAt(-3.8f, -59.3f, -6.86f, Find("Diamond3"));
        // move places Diamond1 at the given point and also raises the table to y -49.
        Find("Diamond1").AddComponent<mvoe>().move(new Vector3(1, 2, 3));
        AssertAt(1, 2, 3, Find("Diamond1"));
        AssertAt(-4.07f, -49, -8.67f, Find("Table"));
    }

    [Fact]
    public void LastPickupEntriesWorkOnBarrierDoor2()
    {
        Play();
        // A fresh object outside LoadScene whose Push is called directly, with no frame, so its
        // Start never runs.
        collectable_last last = new GameObject("last").AddComponent<collectable_last>();
        last.collectableIndex = 1;
        last.Push();
        // The last object in the scene is the zombie that Push spawned.
        Host.Scene[^1].GetComponent<IDamagable>().TakeDamage(1000);
        Assert.Equal(-1.05f, Get<BarrierDoor>("BarrierDoor2").dst);
        last.collectableIndex = 2;
        last.Push();
        Assert.Equal(-4.5f, Get<BarrierDoor>("BarrierDoor2").dst);
        Assert.True(collectable_last.three);
    }
}
