// Stand-in for the Unity engine, which can't be had here: objects, components and transforms, with
// only the members that the game's scripts call. It draws nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>A destroyed object tests false, as a missing one does.</summary>
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        public static void Destroy(Object o) => Destroy(o, 0f);

        public static void Destroy(Object o, float seconds) => Engine.DestroyLater(o, seconds);

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).transform.root.gameObject.kept = true;

        /// <summary>Clones a GameObject with its tag and its components' field values.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Only the root's own components are copied, shallowly: children are not cloned and
            // fields still point into the original. Unity copies the whole hierarchy and remaps
            // such references.
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var clone = copy.Attach((Component)c.MemberwiseClone());
                if (clone is MonoBehaviour script) script.awake = script.started = false;
            }
            copy.SetActive(source.activeSelf);
            return copy;
        }

        public override string ToString() => $"{name} ({GetType().FullName})";
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, inScene;

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            Engine.Wake(this);
            return c;
        }

        internal T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Its own first, then those of its active children, depth first.</summary>
        public T[] GetComponentsInChildren<T>() =>
            transform.Tree().Where(t => t == transform || t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

        public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    /// <summary>Marks a field that the scene fills in.</summary>
    public class SerializeField : System.Attribute { }

    public class HideInInspector : System.Attribute { }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Position and rotation relative to the parent; scale is not kept.</summary>
    public class Transform : Component
    {
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        internal Transform root => parentTransform == null ? this : parentTransform.root;

        public void Translate(Vector3 translation) => position += rotation * translation;

        /// <summary>
        /// A null relativeTo throws here. Unity instead moves in world space.
        /// </summary>
        public void Translate(float x, float y, float z, Transform relativeTo) => position += relativeTo.rotation * new Vector3(x, y, z);

        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;

        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));

        public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree()));
    }
}
