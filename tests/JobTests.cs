// Each job of the game, run through the start's own scenes and commands.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share the static Console writer and the Engine scene, so the assembly attribute above
/// turns off parallel runs; otherwise one test's output or objects could leak into another's
/// assertions.
/// </summary>
public class JobTests
{
    // Gioco loaded and started.
    const string Load = "call Menu LoadGame\nwait 0.04\n";

    // Runs the start on these commands and returns what it printed.
    static string Play(string commands)
    {
        // A fresh writer on each call means the returned text holds only this run's output.
        // Console stays redirected after the method returns.
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Run(new StringReader(commands));
        return output.ToString();
    }

    /// <summary>
    /// Get and At look up objects after Play has returned, so they read whatever scene the most
    /// recent Play call left behind. The order of calls inside a test matters for that reason.
    /// </summary>
    static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();

    static Vector3 At(string name) => Engine.Find(name).transform.position;

    /// <summary>
    /// Counts the lines that end with the given text, so a match in the middle of a line does not
    /// count. Splitting on '\n' also yields an empty last piece, and that piece never matches.
    /// </summary>
    static int Count(string text, string line) => text.Split('\n').Count(l => l.EndsWith(line));

    [Fact]
    public void MenuLoadsGiocoAndLocksTheCursorAndExitQuits()
    {
        string game = Play(Load);
        Assert.Contains("0.00 Gioco loaded", game);
        Assert.Contains("cursor Locked", game);

        // This runs without Load, so the Exit call is made straight from the menu. The trimmed
        // output must end with the quit line.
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
        // A non-player object entering the fire must not end the game. The next run shows the same
        // fire does end it for the Player.
        Assert.DoesNotContain("GameOver", Play(Load + "enter Cassa FuocoSinistro\nwait 0.1\n"));

        string burnt = Play(Load + "enter Player FuocoSinistro\nwait 0.1\n");
        Assert.Contains("GameOver loaded", burnt);
        Assert.EndsWith("cursor None", burnt.Trim());
    }

    [Fact]
    public void PlayerWalksAndJumps()
    {
        Play(Load + "hold W\nwait 1\n");
        // Holding W for one second should land between z 4.8 and 5.1, which is about five units
        // per second of forward walking.
        Assert.InRange(At("Player").z, 4.8f, 5.1f);
        Assert.True(Get<Animator>("Model").GetBool("isWalkingW"));
        // After the key is released, a single short 0.02 second wait must be enough to clear the
        // walking flag.
        Play(Load + "hold W\nwait 1\nrelease W\nwait 0.02\n");
        Assert.False(Get<Animator>("Model").GetBool("isWalkingW"));

        string jump = Play(Load + "hold Space\nwait 0.3\n");
        Assert.Contains("Model animator trigger Jump", jump);
        // After 0.3 seconds of holding Space, the Player should be above y 1 with the falling flag
        // set. After 3 seconds it should be back at exactly y 0 with the flag cleared.
        Assert.True(At("Player").y > 1 && Get<Animator>("Model").GetBool("falling"));
        Play(Load + "hold Space\nwait 3\n");
        Assert.Equal(0, At("Player").y);
        Assert.False(Get<Animator>("Model").GetBool("falling"));

        // In a Ground trigger a jump starts in the air too.
        Assert.Equal(2, Count(Play(Load + "enter Player Ground\nhold Space\nwait 0.3\nrelease Space\nhold Space\nwait 0.02\n"), "trigger Jump"));
    }

    [Fact]
    public void MouseTurnsThePlayerAndTheCameraCirclesIt()
    {
        // Moving the mouse one unit for 0.36 seconds should turn the Player 90 degrees, which
        // works out to 250 degrees per second. The camera should then sit at (-5, 2, 0), five
        // units behind the new facing along -x and two units up, and it should share the yaw.
        Play(Load + "mouse 1 0\nwait 0.36\n");
        Assert.Equal(90, Engine.Find("Player").transform.eulerAngles.y, 2);
        Vector3 camera = At("Main Camera");
        Assert.Equal(-5, camera.x, 2);
        Assert.Equal(2, camera.y, 2);
        Assert.Equal(0, camera.z, 2);
        Assert.Equal(90, Engine.Find("Main Camera").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void PitchClampsDownAndUp()
    {
        // Pitch must stop at 45 degrees going one way. Going the other way, 315 is how eulerAngles
        // reports -45 degrees. At that limit the camera should drop to y -0.5.
        Play(Load + "mouse 0 -2\nwait 1\n");
        Assert.Equal(45, Engine.Find("Pivot").transform.eulerAngles.x, 2);

        Play(Load + "mouse 0 2\nwait 1\n");
        Assert.Equal(315, Engine.Find("Pivot").transform.eulerAngles.x, 2);
        Assert.Equal(-0.5f, At("Main Camera").y, 2);
    }

    [Fact]
    public void BusyLocksKeysAndMouseForFourSeconds()
    {
        // E is pressed outside any trigger, and then W and the mouse are held. At 3.9 seconds the
        // Player must still be at the origin with no rotation. By 4.3 seconds it must have moved
        // more than 0.5 units, so the lock ends in between.
        string busy = Play(Load + "hold E\nwait 0.1\nrelease E\nhold W\nmouse 1 0\nwait 3.8\nshow Player\nwait 0.4\n");
        Assert.Contains("Player at (0.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00)", busy);
        Assert.True(At("Player").magnitude > 0.5f);
    }

    [Fact]
    public void BlockFollowsTheDraggerUntilDropped()
    {
        // The wait of 4.2 seconds outlasts the four-second busy lock that E starts, so W can move
        // the Player. The box should stay between z 6 and 7 at height 1, while the Dragger keeps
        // walking on to between z 11 and 12.
        Play(Load + "enter Player Cassa\nhold E\nwait 4.2\nhold W\nwait 1\nrelease E\nhold R\nwait 1\n");
        Assert.InRange(At("Cassa").z, 6, 7);
        Assert.InRange(At("Dragger").z, 11, 12);
        Assert.Equal(1, At("Cassa").y);
    }

    [Fact]
    public void EOutsideATriggerDoesNothing()
    {
        string e = Play(Load + "hold E\nwait 0.1\n");
        Assert.False(Get<DragMe>("Cassa").dragging);
        Assert.False(Engine.Find("Luce1").activeSelf);
        Assert.DoesNotContain("Interruttore colour", e);
    }

    [Fact]
    public void WateringPutsOutBothFlamesAndEmptiesTheHand()
    {
        // Being inside both flame triggers, a single press of E must put out both flames at once.
        string water = Play(Load + "enter Player Fiamma1\nenter Player Fiamma2\nhold E\nwait 0.1\n");
        Assert.Contains("Model animator trigger Water", water);
        Assert.Contains("WaterDrop activated", water);
        Assert.True(Get<PlayerController>("Player").busy);
        Assert.True(Get<Animator>("Fiamma1").GetBool("water") && Get<Animator>("Fiamma2").GetBool("water"));
        Assert.False(Get<fiammaP1>("Fiamma1").Alive || Get<fiammaP2>("Fiamma2").Alive);

        Play(Load + "enter Player Fiamma1\nhold E\nwait 4.2\n");
        Assert.False(Engine.Find("WaterParticles").activeSelf);
        Play(Load + "enter Player Level2\nwait 4.2\n");
        Assert.True(Engine.Find("WaterParticles").activeSelf);
    }

    [Fact]
    public void WalkingOrAnEmptyHandWatersNothing()
    {
        // Holding W together with E must stop the watering.
        Assert.DoesNotContain("trigger Water", Play(Load + "enter Player Fiamma1\nhold W E\nwait 0.1\n"));
        Assert.True(Get<fiammaP1>("Fiamma1").Alive);

        // The first E, pressed outside any trigger, still plays the Water animation once and uses
        // up the water. The later E at Fiamma1 must therefore not water again, and the flame must
        // stay alive.
        Assert.Equal(1, Count(Play(Load + "hold E\nwait 4.2\nrelease E\nenter Player Fiamma1\nhold E\nwait 0.1\n"), "trigger Water"));
        Assert.True(Get<fiammaP1>("Fiamma1").Alive);
    }

    [Fact]
    public void LevelOneRepairsAfterTheFlamesGoOut()
    {
        string level = Play(Load + "enter Player Fiamma1\nenter Player Fiamma2\nhold E\nwait 3.5\nrelease E\n"
            + "enter Player Plat1\nwait 0.1\nenter Player Level2\nwait 2.1\n");
        Assert.Contains("Rami animator Clean true", level);
        Assert.Contains("Piattaforma1 animator fix true", level);
        Assert.Contains("Camera1 Camera enabled", level);
        Assert.Contains("Flash animator Flash true", level);
        Assert.False(Engine.Find("Water").activeSelf);
        Assert.False(Engine.Find("PiattaR").activeSelf);
        Assert.True(Engine.Find("PiattaF").activeSelf);
    }

    [Fact]
    public void PlatOnesBoxFiresOnce()
    {
        // When Plat1 is entered a second time, the run must report that the trigger refuses the
        // Player.
        Assert.Contains("Player can't enter Plat1", Play(Load + "enter Player Plat1\nwait 0.1\nexit Player Plat1\nenter Player Plat1\n"));
    }

    [Fact]
    public void NonPlayerAtAWindowOrPlatOneDoesNothing()
    {
        // A box at a window or at Plat1 must not light Luce1 and must not start the Camera1
        // cutscene.
        string other = Play(Load + "enter Cassa Finestra1\nenter Cassa Plat1\nhold E\nwait 0.1\n");
        Assert.False(Engine.Find("Luce1").activeSelf);
        Assert.DoesNotContain("Camera1", other);
    }

    [Fact]
    public void LettersInTheirSlotsCleanLevelTwo()
    {
        string level = Play(Load + "enter CuboA SlotA\nenter CuboM SlotM\nenter CuboY SlotY\nwait 6.5\n");
        Assert.True(Get<GameManager2>("Level2").Clean);
        // Camera2 must be enabled exactly once, even though three slots are filled.
        Assert.Equal(1, Count(level, "Camera2 Camera enabled"));
        Assert.Contains("Plat2Destroy destroyed", level);
        Assert.True(Get<Animator>("Plat2FixModel").GetBool("Clean"));

        string repair = Play(Load + "enter Player Level3\nwait 3.1\n");
        Assert.Contains("Camera2 Camera enabled", repair);
        Assert.Contains("Flash animator Flash true", repair);
        Assert.All(new[] { 1, 2, 3, 4, 5 }, n => Assert.False(Engine.Find("Plat2Broken" + n).activeSelf));
        Assert.True(Engine.Find("Level2Clean").activeSelf);
    }

    [Fact]
    public void CubeInTheWrongSlotDoesNothing()
    {
        Assert.DoesNotContain("Camera2", Play(Load + "enter CuboA SlotM\nenter CuboM SlotA\nwait 0.1\n"));
        // Each cube sits in the other's slot, so neither slot should count as clean.
        Assert.False(Get<UnlockerLettere>("SlotM").clean || Get<UnlockerLettere>("SlotA").clean);
    }

    [Fact]
    public void KitchenFiresAndTheSwitchClearsIt()
    {
        Play(Load + "wait 4.1\n");
        // After 4.1 seconds there should be two fireballs, one at x greater than 0 and one at x
        // less than -0.9. Each should move at speed 10 and still be short of z 10.
        List<GameObject> balls = Engine.objects.FindAll(go => go.name == "Fireball(Clone)");
        Assert.Equal(2, balls.Count);
        Assert.True(balls[0].transform.position.x > 0 && balls[1].transform.position.x < -0.9f);
        Assert.Equal(10, balls[0].GetComponent<Rigidbody>().velocity.magnitude, 2);
        Assert.True(balls[0].transform.position.z < 10);
        Assert.False(Engine.Find("FuocoSinistro").activeSelf);
        Assert.True(Engine.Find("FuocoDestro").activeSelf);
        // A fireball that touches Muro should be destroyed within one 0.02 second step.
        Assert.Contains("Fireball(Clone) destroyed", Play(Load + "wait 2.1\nenter Fireball(Clone) Muro\nwait 0.02\n"));

        // The wait of 2.1 seconds comes before the switch is used. The run must then turn the
        // switch green, remove every fireball, and destroy both the pot and the pan.
        string kitchen = Play(Load + "wait 2.1\nenter Player Interruttore\nhold E\nwait 3.1\n");
        Assert.Contains("Interruttore colour RGBA(0, 1, 0, 1)", kitchen);
        Assert.DoesNotContain(Engine.objects, go => go.name == "Fireball(Clone)");
        Assert.Null(Engine.Find("Pentola") ?? Engine.Find("Padella"));
        Assert.False(Engine.Find("Plat3Broken1").activeSelf || Engine.Find("Plat3Broken2").activeSelf);
        Assert.True(Engine.Find("Plat3Fix").activeSelf);
    }

    /// <summary>
    /// E is held while the Player is inside all three window triggers. The two tests below add only
    /// different waits to this sequence.
    /// </summary>
    const string Windows = "enter Player Finestra1\nenter Player Finestra2\nenter Player Finestra3\nhold E\n";

    [Fact]
    public void OpenWindowsLoadFix()
    {
        // At 2.5 seconds the light and flash must already be on but FIX must not have loaded yet.
        // By 3.1 seconds FIX must be loaded.
        string open = Play(Load + Windows + "wait 2.5\n");
        Assert.Contains("Luce1 activated", open);
        Assert.True(Get<Animator>("Flash").GetBool("Flash"));
        Assert.DoesNotContain("FIX loaded", open);
        Assert.Contains("FIX loaded", Play(Load + Windows + "wait 3.1\n"));
    }

    [Fact]
    public void FixShowsThePhotoThenWin()
    {
        // The photo must be created only once, placed at (0, 1, 2), and followed by Win within the
        // next five seconds.
        string end = Play(Load + Windows + "wait 6.15\nshow Photo(Clone)\nwait 5\n");
        Assert.Contains("Photo(Clone) at (0.00, 1.00, 2.00)", end);
        Assert.Equal(1, Count(end, "Photo(Clone) created"));
        Assert.Contains("Win loaded", end);
    }

    [Fact]
    public void AppoggioSpawnsOnce()
    {
        // Entering, leaving and re-entering must create the next step only once, placed at (0, 0,
        // 10).
        string step = Play(Load + "enter Player Appoggio\nexit Player Appoggio\nenter Player Appoggio\nwait 0.02\nshow AppoggioNext(Clone)\n");
        Assert.Equal(1, Count(step, "AppoggioNext(Clone) created"));
        Assert.Contains("AppoggioNext(Clone) at (0.00, 0.00, 10.00)", step);

        // Once Appoggio has entered Home, the Player entering it must not create anything.
        Assert.DoesNotContain("AppoggioNext(Clone) created", Play(Load + "enter Appoggio Home\nwait 0.02\nenter Player Appoggio\nwait 0.02\n"));
    }

    [Fact]
    public void VentolaTurnsTwoDegreesAFrame()
    {
        Play(Load);
        float start = Engine.Find("Ventola").transform.eulerAngles.y;
        Play(Load + "wait 0.2\n");
        // The expected gain of 20 degrees in 0.2 seconds equals two degrees per frame only when
        // each frame is 0.02 seconds long.
        Assert.Equal(start + 20, Engine.Find("Ventola").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void FireballGoesFiveSecondsAfterItAppears()
    {
        Play(Load + "wait 6.5\n");
        // Three fireballs exist at 6.5 seconds and two at 7.5 seconds, so one of them is removed
        // between those times.
        Assert.Equal(3, Engine.objects.Count(go => go.name == "Fireball(Clone)"));
        Play(Load + "wait 7.5\n");
        Assert.Equal(2, Engine.objects.Count(go => go.name == "Fireball(Clone)"));
    }
}
