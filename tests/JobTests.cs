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
        Collectable.one = Collectable.two = Collectable.three = collectable_last.three = false;
        Fight.countcol = 0;
        Program.LoadScene();
    }

    static GameObject Find(string name) => GameObject.Find(name);

    static void Play() => Program.Command("click 400 90");

    static void AssertAt(float x, float y, float z, GameObject g)
    {
        Vector3 p = g.transform.position;
        Assert.Equal(new[] { x, y, z }, new[] { p.x, p.y, p.z }, (a, b) => System.Math.Abs(a - b) < 0.01f);
    }

    [Fact]
    public void MenuHidesThePlayUntilStartPlayingIsClicked()
    {
        start menu = Find("GUI").GetComponent<start>();
        Assert.Null(Find("Player"));
        Assert.Null(Find("Zombie (1)"));
        Program.Command("click 10 10");
        Assert.Equal(State.MENU, menu.gameStatus);
        Assert.Null(Find("Player"));
        Program.Command("click 400 90");
        Assert.Equal(State.PLAYING, menu.gameStatus);
        Assert.NotNull(Find("Player"));
        Assert.NotNull(Find("Zombie (1)"));
    }

    [Fact]
    public void TeleportTakesThePlayerToTheArena()
    {
        Play();
        Program.Command("hit Player, teleport");
        Assert.Null(Find("Floor"));
        AssertAt(0, -50, 0, Find("Player"));
    }

    [Fact]
    public void ArenaGateOpensOnlyAfterTheThreePickups()
    {
        Play();
        Find("Player").transform.position = new Vector3(0, -50, 0);
        Program.Command("hit Player, ArenaGate");
        AssertAt(2.36f, 2.36f, -6.9f, Find("Player"));
        Program.Command("hit Player, collectable1");
        Program.Command("hit Player, collectable2");
        Program.Command("hit Player, collectable3");
        Program.Command("hit Player, ArenaGate");
        Assert.Null(Find("ArenaGate"));
    }

    [Fact]
    public void PlayerTouchingTheTableMovesTheDiamonds()
    {
        Play();
        Program.Command("hit Player, Table");
        AssertAt(-3.8f, -59.3f, -10.8f, Find("Diamond1"));
        AssertAt(-3.8f, -59.3f, -8.86f, Find("Diamond2"));
        AssertAt(-3.8f, -59.3f, -6.86f, Find("Diamond3"));
    }
}
