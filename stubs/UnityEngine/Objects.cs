// Stand-in for the Unity engine: objects, components and the transform hierarchy.
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // The first component of type T on an active object of the loaded scene.
        public static T FindObjectOfType<T>()
        {
            foreach (GameObject go in Engine.objects)
            {
                T found = go.activeInHierarchy ? go.GetComponent<T>() : default;
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        // A copy placed in the scene at that pose, each component copied field by field.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only the object itself is copied here, with its own components and none of its
            // children, whereas Unity's Instantiate copies the whole hierarchy under it.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component clone = c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            Engine.Log(copy.name + " created");
            return copy;
        }

        // The object and its children leave the scene at the end of the frame.
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active != value)
            {
                Engine.Log(name + (value ? " activated" : " deactivated"));
            }
            active = value;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new()
        {
            // No message is sent when a component is added here, so Start, in the next frame, is
            // the first call it gets. Unity calls Awake and OnEnable at once on an active object.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // The object itself first, then its children.
        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too here. Unity's GetComponentInChildren without
            // includeInactive skips inactive objects.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        // The pose is kept relative to the parent, so a child follows it.
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        // Setting the parent keeps the world pose.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        // Turns in the object's own axes.
        public void Rotate(float x, float y, float z)
        {
            rotation = rotation * Quaternion.Euler(x, y, z);
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers.x, eulers.y, eulers.z);
        }

        // Points forward at the target, keeping up as near world up as it can.
        public void LookAt(Transform target)
        {
            Vector3 d = (target.position - position).normalized;
            if (d.magnitude > 0)
            {
                rotation = Quaternion.Euler(-MathF.Asin(d.y) * 180f / MathF.PI, MathF.Atan2(d.x, d.z) * 180f / MathF.PI, 0);
            }
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled != value)
                {
                    // Switching enabled only logs here. Unity also sends OnEnable or OnDisable.
                    Engine.Log($"{name} {GetType().Name} {(value ? "enabled" : "disabled")}");
                }
                isEnabled = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        // The floor is the plane y = 0: a move that ends at or below it stops on it.
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            transform.position = isGrounded ? new Vector3(p.x, 0, p.z) : p;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Nothing here adds gravity to the velocity that the frame loop applies, unlike Unity,
        /// where a Rigidbody falls by default.
        /// </summary>
        public Vector3 velocity;
    }

    public class Camera : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string parameter) => bools.GetValueOrDefault(parameter);

        public void SetBool(string parameter, bool value)
        {
            if (GetBool(parameter) != value)
            {
                Engine.Log($"{name} animator {parameter} {(value ? "true" : "false")}");
            }
            bools[parameter] = value;
        }

        public void SetTrigger(string parameter)
        {
            Engine.Log($"{name} animator trigger {parameter}");
        }
    }

    public class MeshRenderer : Component
    {
        Material shared;

        public Material material => shared ??= new Material { owner = this };
    }

    public class Material
    {
        internal MeshRenderer owner;
        Color shown;

        public Color color
        {
            get => shown;
            set
            {
                if (!shown.Equals(value))
                {
                    Engine.Log($"{owner.name} colour {value}");
                }
                shown = value;
            }
        }
    }
}
