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
        Program.LoadScene();
    }

    static GameObject Find(string name) => GameObject.Find(name);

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
}
