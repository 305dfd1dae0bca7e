// Stand-in for the Unity engine's 2D physics, input and camera: box colliders, point hit tests,
// the mouse and keys the host sets for each frame, and a camera that maps screen to world one to one.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A box of the given size around the object's position; it counts while its object is active and
    /// it is enabled.
    /// </summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal bool Counts()
        {
            return !destroyed && enabled && gameObject.activeInHierarchy;
        }

        internal bool Contains(Vector2 point)
        {
            Vector3 p = transform.position;
            return System.Math.Abs(point.x - p.x) <= size.x / 2f && System.Math.Abs(point.y - p.y) <= size.y / 2f;
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            return System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2f && System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2f;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// With a zero direction: the first counting collider under the point.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                if (c.Counts() && c.Contains(origin))
                {
                    return new RaycastHit2D { collider = c };
                }
            }
            return new RaycastHit2D();
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        static Vector3 nextPosition;
        static bool nextHeld;
        static KeyCode[] nextKeys = new KeyCode[0];
        static bool held;
        static bool down;
        static bool up;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool multiTouchEnabled { get; set; } = true;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>
        /// For the host: where the pointer is, whether the button is held and which keys are held
        /// during the next frames.
        /// </summary>
        public static void SetState(Vector3 position, bool buttonHeld, params KeyCode[] keysHeld)
        {
            nextPosition = position;
            nextHeld = buttonHeld;
            nextKeys = keysHeld;
        }

        internal static void BeginFrame()
        {
            down = nextHeld && !held;
            up = !nextHeld && held;
            held = nextHeld;
            mousePosition = nextPosition;
            keys.Clear();
            keys.UnionWith(nextKeys);
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera on an active object.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                {
                    if (c.enabled)
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
