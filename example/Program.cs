// The start: it does the engine's part. It builds the scenes in code from the real classes of
// src/, loads Menu and runs frames from the commands read on standard input.
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game without a real engine: it builds each scene's objects in code and turns text
/// commands into input, touches, button presses and fixed frames.
/// </summary>
public static class Program
{
    /// <summary>
    /// Reads the command script from standard input. Run takes any TextReader, so a script can also
    /// come from a file or a string.
    /// </summary>
    public static void Main()
    {
        Run(Console.In);
    }

    public static void Run(TextReader input)
    {
        // Engine.Load calls these builders after it clears the scene. GameOver and Win reuse the
        // Menu builder, so loading either one builds the same Menu object while the log names the
        // scene that was asked for.
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["GameOver"] = Menu;
        Engine.scenes["Win"] = Menu;
        Engine.scenes["Gioco"] = Gioco;
        Engine.scenes["FIX"] = Fix;
        // Start clears held keys, the mouse, the cursor lock and the quit flag before it builds
        // Menu, so Run can be called again for a fresh game.
        Engine.Start("Menu");
        string line;
        // The loop ends at the end of input, or once Application.Quit sets Engine.quit. Lines
        // after a quit are never read.
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            // Empty entries are dropped, so a run of spaces separates words the same as one space
            // does.
            Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
    }

    static void Command(string[] w)
    {
        // Blank lines, and lines whose first word starts with #, are ignored.
        if (w.Length == 0 || w[0].StartsWith("#"))
        {
            return;
        }
        switch (w[0])
        {
            // Every word between the command and the last word forms the object name, so "call
            // Main Camera Foo" calls Foo on "Main Camera". A line with fewer than three words
            // falls to the default case.
            case "call" when w.Length > 2:
                Call(Find(string.Join(" ", w[1..^1])), w[^1]);
                break;
            // The when guard applies to both words. Keys match KeyCode names ignoring case, so
            // "hold space w" holds Space and W. An unknown key is reported and the other keys
            // still apply.
            case "hold" or "release" when w.Length > 1:
                foreach (string key in w[1..])
                {
                    if (Enum.TryParse(key, true, out KeyCode code))
                    {
                        // Holding a key that is already held adds nothing. GetButtonDown("Jump")
                        // sees Space only in the next frame after it first goes down, and not
                        // again until it is released and held anew.
                        Input.SetKey(code, w[0] == "hold");
                    }
                    else
                    {
                        Console.WriteLine("no key " + key);
                    }
                }
                break;
            // The guard itself writes both values into Input.mouseX and Input.mouseY through out,
            // so the body has nothing left to do. The values stay until the next mouse command.
            case "mouse" when w.Length == 3 && Number(w[1], out Input.mouseX) && Number(w[2], out Input.mouseY):
                break;
            // Time moves in fixed steps of 0.02 s, so "wait 1" runs Math.Round(1 / 0.02) = 50
            // frames and "wait 0.1" runs 5. A quit stops the steps early. A scene load asked for
            // in a frame happens at the end of that frame, so the remaining steps run in the new
            // scene.
            case "wait" when w.Length == 2 && Number(w[1], out float seconds):
                for (int i = 0; i < Math.Round(seconds / 0.02f) && !Engine.quit; i++)
                {
                    Engine.Frame(0.02f);
                }
                break;
            case "enter" or "exit" when w.Length == 3:
                // Both names are looked up first, so each missing one is reported. If either is
                // missing, nothing else happens.
                GameObject a = Find(w[1]), b = Find(w[2]);
                // Touch returns false when a collider is missing, inactive or of zero size, or, on
                // exit, when the two are not touching. The command then prints, for example,
                // "Player can't enter Home".
                if (a != null && b != null && !Engine.Touch(a, b, w[0] == "enter"))
                {
                    Console.WriteLine($"{w[1]} can't {w[0]} {w[2]}");
                }
                break;
            case "show" when w.Length > 1:
                Show(Find(string.Join(" ", w[1..])));
                break;
            default:
                Console.WriteLine("unknown command: " + string.Join(" ", w));
                break;
        }
    }

    static bool Number(string text, out float value) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>
    /// A missing name is reported here and null is returned. Call and Show both accept null and
    /// then print nothing more.
    /// </summary>
    static GameObject Find(string name)
    {
        GameObject go = Engine.Find(name);
        if (go == null)
        {
            Console.WriteLine("no object " + name);
        }
        return go;
    }

    // A UI button press: the public method on the object's components.
    static void Call(GameObject go, string method)
    {
        // Every component that has a public parameterless method of that name gets it called, so a
        // name shared by two components runs twice. GetMethod with Type.EmptyTypes does not find
        // private methods or methods that take arguments.
        bool called = false;
        // A null object gives an empty array, so the loop is skipped, and the check below prints
        // nothing because go is null.
        foreach (Component c in go?.GetComponents<Component>() ?? [])
        {
            MethodInfo m = c.GetType().GetMethod(method, Type.EmptyTypes);
            m?.Invoke(c, null);
            called |= m != null;
        }
        if (go != null && !called)
        {
            Console.WriteLine($"no method {method} on {go.name}");
        }
    }

    // An inspector: the pose, whether active, and the public fields of each component.
    static void Show(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        // The pose shown is the world one, with each Euler angle in [0, 360). The state is the
        // object's own active flag, not whether a parent hides it.
        Console.WriteLine($"{go.name} at {go.transform.position} rotation {go.transform.eulerAngles} {(go.activeSelf ? "active" : "inactive")}");
        foreach (Component c in go.GetComponents<Component>())
        {
            // Only fields are listed, so properties such as enabled and the Transform's pose are
            // not shown. A component with no public fields prints its type name alone.
            Console.WriteLine("  " + c.GetType().Name + string.Concat(c.GetType().GetFields().Select(f => $" {f.Name}={Value(f.GetValue(c))}")));
        }
    }

    /// <summary>
    /// A reference to an engine object prints that object's name, so a camera field shows its
    /// GameObject's name. Numbers use the invariant culture, so 0.5 never prints as 0,5. Vectors
    /// and bools fall through to ToString.
    /// </summary>
    static string Value(object v) => v switch
    {
        null => "None",
        UnityEngine.Object o => o.name,
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => v.ToString()
    };

    // An object at a place, under a parent, with a trigger box of size (1, 1, 1) where it has one.
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged", bool trigger = false, bool active = true)
    {
        // The constructor already adds the object to the scene list that Find, the frame loop and
        // Touch read.
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, y, z);
        // The position is set before the parent, and setting the parent keeps the world pose, so
        // x, y and z are always world coordinates. For example, Dragger stays at (0, 1, 1.5) under
        // Player.
        go.transform.parent = parent?.transform;
        if (trigger)
        {
            // Without this the object has no Collider, and Touch refuses it.
            go.AddComponent<BoxCollider>();
        }
        // An inactive object is still in the scene and can be found, but it gets no messages and
        // cannot be touched. Its deactivation is not logged, because the log is silent while a
        // scene loads.
        go.SetActive(active);
        return go;
    }

    // A prefab is kept out of the scene until Instantiate copies it in.
    static GameObject Prefab(GameObject go)
    {
        // Once out of the scene list, the object gets no frames and Find cannot reach it, but the
        // field that holds it still can. Instantiate copies it together with every component it
        // has at that moment, including ones added after this call.
        Engine.objects.Remove(go);
        return go;
    }

    static void Menu()
    {
        GameObject menu = Make("Menu");
        menu.AddComponent<Loader>();
        menu.AddComponent<MuoseUp>();
    }

    static void Fix()
    {
        FixFinal final = Make("Final").AddComponent<FixFinal>();
        final.x = 3;
        final.Photo = Prefab(Make("Photo"));
        final.here = Make("PhotoSpot", 0, 1, 2).transform;
    }

    static void Gioco()
    {
        // The Player tag and the CharacterController, which counts as a Collider, let Player be
        // named in enter and exit commands. Move keeps Player on or above the plane y = 0.
        GameObject player = Make("Player", tag: "Player");
        player.AddComponent<CharacterController>();
        PlayerController pc = player.AddComponent<PlayerController>();
        pc.moveSpeed = 5;
        pc.jumpForce = 8;
        pc.gravityScale = 1;
        pc.Dragger = Make("Dragger", 0, 1, 1.5f, player).transform;
        Make("Model", parent: player).AddComponent<Animator>();
        PlayerHand hand = Make("Hand", parent: player).AddComponent<PlayerHand>();
        // The hand starts already holding water, and its three water objects are its children.
        hand.GotWater = true;
        hand.water = Make("Water", parent: hand.gameObject);
        hand.waterParticles = Make("WaterParticles", parent: hand.gameObject);
        hand.waterDrop = Make("WaterDrop", parent: hand.gameObject);

        GameObject main = Make("Main Camera", 0, 2, -5);
        CameraMagager cams = Make("Cameras").AddComponent<CameraMagager>();
        cams.Main = main.AddComponent<Camera>();
        CameraController orbit = main.AddComponent<CameraController>();
        orbit.target = player.transform;
        orbit.pivot = Make("Pivot").transform;
        orbit.rotateSpeed = 5;
        orbit.maxViewAngle = 45;
        orbit.minViewAngle = -45;
        cams.camera1 = Make("Camera1").AddComponent<Camera>();
        cams.camera2 = Make("Camera2").AddComponent<Camera>();
        cams.camera3 = Make("Camera3").AddComponent<Camera>();
        // The three extra cameras start disabled, so at the start only the main camera is enabled.
        cams.camera1.enabled = cams.camera2.enabled = cams.camera3.enabled = false;
        GameObject flashObj = Make("Flash");
        flashObj.AddComponent<Animator>();
        flashObj.AddComponent<flash>();

        // Level 1
        GameObject fiamma1 = Make("Fiamma1", trigger: true);
        fiamma1.AddComponent<fiammaP1>();
        fiamma1.AddComponent<Animator>();
        GameObject fiamma2 = Make("Fiamma2", trigger: true);
        fiamma2.AddComponent<fiammaP2>();
        fiamma2.AddComponent<Animator>();
        // AddComponent returns the component, so .gameObject leads back to the same object for the
        // Animator.
        Make("Rami").AddComponent<Rami>().gameObject.AddComponent<Animator>();
        Make("Piattaforma1").AddComponent<PiattaForma1>().gameObject.AddComponent<Animator>();
        Plat1 plat1 = Make("Plat1", trigger: true).AddComponent<Plat1>();
        plat1.PiattaR = Make("PiattaR");
        // PiattaF starts inactive while PiattaR is active.
        plat1.PiattaF = Make("PiattaF", active: false);
        Appoggio appoggio = Make("Appoggio", trigger: true).AddComponent<Appoggio>();
        appoggio.appoggioNext = Prefab(Make("AppoggioNext"));
        appoggio.spawn = Make("AppoggioSpawn", 0, 0, 10).transform;
        // Home and Ground carry only a tag and a trigger box, for other behaviours to recognise on
        // contact.
        Make("Home", tag: "Home", trigger: true);
        Make("Ground", tag: "Ground", trigger: true);

        // Level 2
        GameManager2 gm2 = Make("Level2", trigger: true).AddComponent<GameManager2>();
        gm2.x = 3;
        gm2.A = Letter('A');
        gm2.M = Letter('M');
        gm2.Y = Letter('Y');
        gm2.plat2Disable = Make("Plat2Broken1");
        gm2.plat2Disable2 = Make("Plat2Broken2");
        gm2.plat2Disable3 = Make("Plat2Broken3");
        gm2.plat2Disable4 = Make("Plat2Broken4");
        gm2.plat2Disable5 = Make("Plat2Broken5");
        gm2.cleanlvl2 = Make("Level2Clean", active: false);
        // The frame loop moves a Rigidbody by its velocity each frame, and only while its object
        // is active.
        Make("Cassa", trigger: true).AddComponent<DragMe>().gameObject.AddComponent<Rigidbody>();
        Make("Plat2Destroy").AddComponent<DestroyPlat2>();
        GameObject plat2Fix = Make("Plat2Fix");
        plat2Fix.AddComponent<FixPlatform2>();
        Make("Plat2FixModel", parent: plat2Fix).AddComponent<Animator>();

        // Level 3
        Gamemanager3 gm3 = Make("Level3", trigger: true).AddComponent<Gamemanager3>();
        gm3.x = 3;
        gm3.plat3disable1 = Make("Plat3Broken1");
        gm3.plat3disable2 = Make("Plat3Broken2");
        // Plat3Fix starts inactive while both broken parts are active.
        gm3.plat3fix = Make("Plat3Fix", active: false);
        Make("Interruttore", trigger: true).AddComponent<interruttore>().gameObject.AddComponent<MeshRenderer>();
        ForniFire forno = Make("Forno").AddComponent<ForniFire>();
        forno.x = 2;
        forno.spawn1 = Make("FornoSpawn1", -1, 1, 30).transform;
        forno.spawn2 = Make("FornoSpawn2", 1, 1, 30).transform;
        // The fireball is made a prefab before its four components are added, and each copy
        // Instantiate makes still gets all four. Copies start from the spawns at (-1, 1, 30) and
        // (1, 1, 30).
        forno.fireball = Prefab(Make("Fireball", tag: "Fireball2", trigger: true));
        forno.fireball.AddComponent<fireball>().speed = 10;
        forno.fireball.AddComponent<Rigidbody>();
        forno.fireball.AddComponent<DamagePlayer>();
        forno.fireball.AddComponent<destroyer>().timer = 5;
        FornelloMalvagio fornello = Make("Fornello").AddComponent<FornelloMalvagio>();
        fornello.left = Make("FuocoSinistro", trigger: true);
        fornello.left.AddComponent<DamagePlayer>();
        fornello.right = Make("FuocoDestro", trigger: true);
        fornello.right.AddComponent<DamagePlayer>();
        Make("Muro", trigger: true).AddComponent<KillFireBold>();
        Make("Pentola").AddComponent<objCucina>();
        Make("Padella").AddComponent<objCucina>();
        Make("Ventola").AddComponent<RotateObj>().toRotate = new Vector3(0, 2, 0);

        // Level 4
        Gamemanager4 gm4 = Make("Level4").AddComponent<Gamemanager4>();
        gm4.x = 3;
        gm4.f1 = Window(1);
        gm4.f2 = Window(2);
        gm4.f3 = Window(3);
    }

    // A letter slot and the cube that carries the same letter.
    static UnlockerLettere Letter(char letter)
    {
        // Each letter gives a pair named Slot or Cubo plus the letter. Both are triggers, and the
        // cube also gets a Rigidbody.
        UnlockerLettere slot = Make("Slot" + letter, trigger: true).AddComponent<UnlockerLettere>();
        CubiDrag cube = Make("Cubo" + letter, trigger: true).AddComponent<CubiDrag>();
        cube.gameObject.AddComponent<Rigidbody>();
        // The chained assignments give the slot and the cube the same flags, exactly one of them
        // true. Letter('M') sets M on both and leaves A and Y false, so CuboM cleans SlotM and no
        // other slot.
        slot.A = cube.A = letter == 'A';
        slot.M = cube.M = letter == 'M';
        slot.Y = cube.Y = letter == 'Y';
        return slot;
    }

    static Finestra Window(int n)
    {
        Finestra window = Make("Finestra" + n, trigger: true).AddComponent<Finestra>();
        // Window(2) makes the trigger Finestra2 and the light Luce2, which starts inactive.
        window.Luce = Make("Luce" + n, active: false);
        return window;
    }
}
