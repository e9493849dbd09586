// Each job of the game, run through the start's own scenes and commands.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    // Gioco loaded and started.
    const string Load = "call Menu LoadGame\nwait 0.04\n";

    // Runs the start on these commands and returns what it printed.
    static string Play(string commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Run(new StringReader(commands));
        return output.ToString();
    }

    static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();

    [Fact]
    public void MenuLoadsGiocoAndLocksTheCursorAndExitQuits()
    {
        string game = Play(Load);
        Assert.Contains("0.00 Gioco loaded", game);
        Assert.Contains("cursor Locked", game);

        Assert.EndsWith("quit", Play("call Menu Exit\nwait 1\n").Trim());
    }

    [Fact]
    public void CutsceneShowsItsCameraAndFlashThenReturnsToMain()
    {
        string cut = Play(Load + "enter Player Interruttore\nhold E\nwait 3\n");
        Assert.Contains("Main Camera Camera disabled", cut);
        Assert.Contains("Camera3 Camera enabled", cut);
        Assert.Contains("Flash animator Flash false", cut);
        Assert.True(Get<PlayerController>("Player").busy);

        Play(Load + "enter Player Interruttore\nhold E\nwait 6.1\n");
        Assert.False(Get<PlayerController>("Player").busy);
        Assert.True(Get<Camera>("Main Camera").enabled);
        Assert.False(Get<Camera>("Camera3").enabled);
    }

    [Fact]
    public void FireLoadsGameOverForThePlayerOnly()
    {
        Assert.DoesNotContain("GameOver", Play(Load + "enter Cassa FuocoSinistro\nwait 0.1\n"));

        string burnt = Play(Load + "enter Player FuocoSinistro\nwait 0.1\n");
        Assert.Contains("GameOver loaded", burnt);
        Assert.EndsWith("cursor None", burnt.Trim());
    }
}
