// Stand-in for the Unity engine's player loop: life-cycle messages, coroutines, invokes, 2D trigger
// enters and end-of-frame destroys, run one frame at a time by the host (RunFrame). Clear drops every
// object, so that a test can load a fresh scene in the same process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float next;
            internal float rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static int frameCount;

        /// <summary>
        /// One frame of the given length: time, Start, Update, coroutines, invokes, trigger enters,
        /// then the destroys asked for during the frame.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            frameCount++;
            Time.Advance(seconds);
            Input.BeginFrame();
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!mb.started && IsRunning(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (mb.started && IsRunning(mb))
                {
                    Send(mb, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.finished && frameCount >= c.readyFrame && Time.time >= c.readyTime)
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.finished);
            foreach (Invocation i in invokes.ToArray())
            {
                if (invokes.Contains(i) && i.owner != null && Time.time >= i.next)
                {
                    i.next += i.rate;
                    Send(i.owner, i.method);
                }
            }
            // Trigger enters come after Update here, and no FixedUpdate or LateUpdate is ever
            // sent; in Unity the physics step and its trigger messages run before Update.
            Triggers();
            foreach (GameObject go in destroyQueue.ToArray())
            {
                DestroyNow(go);
            }
            destroyQueue.Clear();
        }

        /// <summary>
        /// Drops every object, coroutine and invoke without sending messages, and restores time.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    MarkDestroyed(go);
                }
            }
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            overlaps.Clear();
            Time.timeScale = 1f;
        }

        static bool IsRunning(MonoBehaviour mb)
        {
            return mb.enabled && mb.gameObject.activeInHierarchy;
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (!messages.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && method == null)
                        {
                            method = m;
                        }
                    }
                }
                messages[(type, name)] = method;
            }
            return method;
        }

        /// <summary>
        /// Calls the message if the script has it; an exception is logged, as the engine does, and
        /// the frame goes on.
        /// </summary>
        static void Send(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo method = FindMessage(mb.GetType(), name);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(mb, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Exception in " + mb.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }

        /// <summary>
        /// Awake once, then OnEnable if enabled, for each script on the object and its active children.
        /// </summary>
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && go.activeInHierarchy)
                {
                    Wake(mb);
                }
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf && go.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.onEnableCalled && mb.gameObject.activeInHierarchy)
            {
                mb.onEnableCalled = true;
                Send(mb, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (mb.onEnableCalled)
            {
                mb.onEnableCalled = false;
                Send(mb, "OnDisable");
            }
        }

        /// <summary>
        /// OnDisable for each script on the object and its children; their coroutines end.
        /// </summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    Disable(mb);
                    foreach (Coroutine co in coroutines)
                    {
                        if (co.owner == mb)
                        {
                            co.finished = true;
                        }
                    }
                }
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            if (go.activeInHierarchy)
            {
                Deactivate(go);
            }
            go.transform.parent?.children.Remove(go.transform);
            // No OnDestroy is sent in this stub; Unity calls OnDestroy on the awoken scripts of a
            // destroyed object.
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                invokes.RemoveAll(i => i.owner == c);
            }
            foreach (Transform child in go.transform)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, methodName = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>
        /// Runs to the next yield. WaitForSeconds resumes in scaled time; anything else on the next
        /// frame.
        /// </summary>
        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.finished = true;
                    return;
                }
            }
            catch (Exception e)
            {
                c.finished = true;
                Debug.Log("Exception in coroutine of " + c.owner.GetType().Name + ": " + e);
                return;
            }
            c.readyFrame = frameCount + 1;
            // A yielded Coroutine resumes on the next frame here without waiting for it to end,
            // unlike Unity, which holds the outer coroutine until the nested one finishes.
            c.readyTime = c.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
        }

        /// <summary>
        /// Each pair of counting colliders that starts to overlap sends OnTriggerEnter2D to the scripts
        /// of both objects, disabled ones too.
        /// </summary>
        static void Triggers()
        {
            var colliders = new List<Collider2D>();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                if (c.enabled)
                {
                    colliders.Add(c);
                }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // Any two enabled boxes count here, with no trigger flag or Rigidbody2D
                    // needed, and no OnTriggerStay2D or OnTriggerExit2D follows; Unity sends
                    // trigger messages only when one collider is a trigger and one of the objects
                    // has a Rigidbody2D.
                    if (colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                if (!overlaps.Contains((a, b)))
                {
                    Enter(a, b);
                    Enter(b, a);
                }
            }
            overlaps = now;
        }

        static void Enter(Collider2D self, Collider2D other)
        {
            if (self.Counts() && other.Counts())
            {
                foreach (Component c in self.gameObject.components.ToArray())
                {
                    if (c is MonoBehaviour mb)
                    {
                        Send(mb, "OnTriggerEnter2D", other);
                    }
                }
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        static float step;

        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// Scaled time since the start.
        /// </summary>
        internal static float time { get; private set; }

        public static float deltaTime
        {
            get { return step * timeScale; }
        }

        internal static float realtime { get; private set; }

        internal static void Advance(float seconds)
        {
            step = seconds;
            time += seconds * timeScale;
            realtime += seconds;
        }
    }
}
