// Stand-in for the Unity engine, which can't be had here: renderers, sound, animators, colliders,
// gizmos and UI parts, with only the members that the game's scripts call. Nothing is drawn or heard:
// a sound prints a line naming its clip, and an animator prints when it stops or plays.
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; } = new Material();
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play() => Debug.Log($"sound: {name} plays {clip?.name}");

        public void PlayOneShot(AudioClip once) => Debug.Log($"sound: {name} plays {once?.name}");
    }

    /// <summary>Prints a line when it stops or plays again.</summary>
    public class Animator : Behaviour
    {
        public new bool enabled
        {
            get => base.enabled;
            set
            {
                if (value != base.enabled) Debug.Log($"animator: {name} {(value ? "plays" : "stops")}");
                base.enabled = value;
            }
        }
    }

    public class Rigidbody : Component { }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class WheelCollider : Collider { }

    public class Collision
    {
        public Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    /// <summary>A box of that size around its object's position.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>Hits the active collider whose box holds the origin; the direction is not followed.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = Engine.Objects.Select(o => o.GetComponent<Collider2D>()).FirstOrDefault(c => c && c.enabled
                && System.Math.Abs(origin.x - c.transform.position.x) <= c.size.x / 2
                && System.Math.Abs(origin.y - c.transform.position.y) <= c.size.y / 2)
        };
    }

    /// <summary>Draws nothing.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawSphere(Vector3 center, float radius) { }

        public static void DrawWireSphere(Vector3 center, float radius) { }
    }
}

// The scripts only import these two namespaces; a type in each lets them be found.
namespace UnityEngine.SceneManagement
{
    internal static class Unused { }
}

namespace UnityEngine.SocialPlatforms
{
    internal static class Unused { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }
}
