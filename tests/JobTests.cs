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
}
