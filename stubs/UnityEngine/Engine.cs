// Stand-in for the Unity engine: time, input, the cursor, scene loading, and the frame loop that
// Unity itself runs, which the start in example/ drives.
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public enum KeyCode { W, A, S, D, E, R, Space }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        // The mouse axes, as the host sets them for the frames that follow.
        public static float mouseX;
        public static float mouseY;

        public static void SetKey(KeyCode key, bool down)
        {
            if (down && held.Add(key))
            {
                pressed.Add(key);
            }
            else if (!down)
            {
                held.Remove(key);
            }
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // True only in the frame in which Space goes down.
        public static bool GetButtonDown(string button) => button == "Jump" && pressed.Contains(KeyCode.Space);

        public static float GetAxis(string axis) => axis switch
        {
            "Horizontal" => Axis(KeyCode.D, KeyCode.A),
            "Vertical" => Axis(KeyCode.W, KeyCode.S),
            "Mouse X" => mouseX,
            "Mouse Y" => mouseY,
            _ => 0
        };

        static float Axis(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        internal static CursorLockMode mode;

        public static CursorLockMode lockState
        {
            get => mode;
            set
            {
                if (mode != value)
                {
                    Engine.Log("cursor " + value);
                }
                mode = value;
            }
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
            Engine.Log("quit");
        }
    }

    /// <summary>
    /// The host: the loaded scene, the touching colliders and the frame loop.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static string next;
        static readonly List<(Collider a, Collider b)> touching = new List<(Collider a, Collider b)>();
        static float time;
        static bool loading;

        // One line for each change a player would see, after the time since the scene loaded.
        internal static void Log(string line)
        {
            if (!loading)
            {
                Console.WriteLine(FormattableString.Invariant($"{time:0.00} {line}"));
            }
        }

        public static GameObject Find(string name) => objects.Find(go => go.name == name);

        // A new game: keys up, mouse still, cursor free, then the first scene.
        public static void Start(string scene)
        {
            Input.held.Clear();
            Input.pressed.Clear();
            Input.mouseX = Input.mouseY = 0;
            Cursor.mode = CursorLockMode.None;
            quit = false;
            Load(scene);
        }

        static void Load(string scene)
        {
            objects.Clear();
            touching.Clear();
            destroyed.Clear();
            next = null;
            time = 0;
            loading = true;
            scenes[scene]();
            loading = false;
            Log(scene + " loaded");
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            Send("Start");
            Send("Update");
            Send("LateUpdate");
            foreach ((Collider a, Collider b) in touching.ToList())
            {
                Contact(a, b, "OnTriggerStay");
            }
            foreach (Rigidbody rb in objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Rigidbody>()).Where(rb => rb != null))
            {
                rb.transform.position += rb.velocity * deltaTime;
            }
            foreach (GameObject go in destroyed)
            {
                Remove(go);
            }
            destroyed.Clear();
            Input.pressed.Clear();
            if (next != null)
            {
                Load(next);
            }
        }

        // Start goes once to each behaviour not yet started, the others only to started ones.
        static void Send(string message)
        {
            foreach (MonoBehaviour b in objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
            {
                if (b.gameObject.activeInHierarchy && b.enabled && b.started == (message != "Start"))
                {
                    b.started = true;
                    Send(b, message);
                }
            }
        }

        // Messages are instance methods found by name, private or public; a static one is none.
        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
        }

        // A's collider starts or stops touching B's; false when they can't.
        public static bool Touch(GameObject a, GameObject b, bool begin)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            bool can = begin ? Touchable(ca) && Touchable(cb) : touching.Remove((ca, cb)) || touching.Remove((cb, ca));
            if (!can)
            {
                return false;
            }
            if (begin)
            {
                touching.Add((ca, cb));
            }
            Contact(ca, cb, begin ? "OnTriggerEnter" : "OnTriggerExit");
            return true;
        }

        static bool Touchable(Collider c) => c != null && c.gameObject.activeInHierarchy && !(c is BoxCollider box && box.size.magnitude == 0);

        // Each MonoBehaviour on either object gets the other object's collider.
        static void Contact(Collider a, Collider b, string message)
        {
            foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
            {
                foreach (MonoBehaviour m in self.gameObject.GetComponents<MonoBehaviour>())
                {
                    if (self.gameObject.activeInHierarchy)
                    {
                        Send(m, message, other);
                    }
                }
            }
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            if (objects.Remove(go))
            {
                Log(go.name + " destroyed");
            }
            touching.RemoveAll(t => t.a.gameObject == go || t.b.gameObject == go);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is built at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.next = sceneName;
        }
    }
}
