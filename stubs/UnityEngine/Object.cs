// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): just what the game's scripts and the example host call,
// with Unity's life cycle, null comparison for destroyed objects and Instantiate's cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        [NonSerialized] internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        /// <summary>
        /// Takes effect at the end of the frame, children included.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued in this stub, so a Component passed here is left in
            // place; Unity's Destroy also removes a single component passed to it.
            if (obj is GameObject go && !IsNull(go))
            {
                PlayerLoop.destroyQueue.Add(go);
            }
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // As with Destroy, this stub acts only on a GameObject, unlike Unity, which also
            // destroys a Component passed to DestroyImmediate.
            if (obj is GameObject go && !IsNull(go))
            {
                PlayerLoop.DestroyNow(go);
            }
        }

        /// <summary>
        /// No scene is ever unloaded, so every object is kept anyway.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Clones the GameObject with its children and components at the scene root; references that
        /// led into the original's hierarchy lead into the clone's.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The stub clones only from a GameObject: a Component original gives a null source
            // here, while Unity clones that component's GameObject and returns the copied
            // component.
            var source = original as GameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneHierarchy(source, null, map);
            clone.name = source.name + "(Clone)";
            // The rotation argument is ignored in this stub; Unity gives the clone that rotation.
            clone.transform.localPosition = position;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            if (clone.activeSelf)
            {
                PlayerLoop.Activate(clone);
            }
            return clone as T;
        }

        static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform, parent);
            copy.active = source.activeSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    var added = (Component)Activator.CreateInstance(component.GetType());
                    added.owner = copy;
                    copy.components.Add(added);
                    map[component] = added;
                }
            }
            foreach (Transform child in source.transform)
            {
                CloneHierarchy(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        // Every instance field not marked NonSerialized is copied, private ones
                        // too, and lists and other plain objects are shared rather than copied;
                        // Unity copies only serialized fields and gives the clone its own copies
                        // of serialized lists and classes.
                        field.SetValue(to, Remap(field.GetValue(from), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value;
        }

        /// <summary>
        /// The components of type T on active GameObjects, in creation order.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            var found = new List<T>();
            foreach (GameObject go in PlayerLoop.objects.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T t)
                        {
                            found.Add(t);
                        }
                    }
                }
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        Transform ownTransform;

        public GameObject(string name) : this(name, false, null)
        {
        }

        internal GameObject(string name, bool rect, Transform parent)
        {
            this.name = name;
            ownTransform = rect ? new RectTransform() : new Transform();
            ownTransform.owner = this;
            components.Add(ownTransform);
            PlayerLoop.objects.Add(this);
            if (parent != null)
            {
                ownTransform.parentTransform = parent;
                parent.children.Add(ownTransform);
            }
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return !destroyed && active && (ownTransform.parentTransform == null || ownTransform.parentTransform.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                PlayerLoop.Activate(this);
            }
            else if (was && !activeInHierarchy)
            {
                PlayerLoop.Deactivate(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Adding a RectTransform turns the object's Transform into one, as in Unity.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            if (typeof(T) == typeof(RectTransform) && !(ownTransform is RectTransform))
            {
                var rect = new RectTransform();
                rect.owner = this;
                rect.CopyPlaceFrom(ownTransform);
                components[0] = rect;
                ownTransform = rect;
                return rect as T;
            }
            var component = new T();
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour mb && activeInHierarchy)
            {
                PlayerLoop.Wake(mb);
            }
            return component;
        }

        /// <summary>
        /// The first active GameObject with that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in PlayerLoop.objects)
            {
                // Names must match exactly here; Unity's GameObject.Find also accepts a path with
                // slashes through the hierarchy.
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        /// <summary>
        /// On an active MonoBehaviour, enabling calls OnEnable and disabling calls OnDisable.
        /// </summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (this is MonoBehaviour mb && owner.activeInHierarchy)
                {
                    if (value)
                    {
                        PlayerLoop.Wake(mb);
                    }
                    else
                    {
                        PlayerLoop.Disable(mb);
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool onEnableCalled;
        [NonSerialized] internal bool started;

        /// <summary>
        /// Runs the body at once up to its first yield.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return PlayerLoop.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)PlayerLoop.FindMessage(GetType(), methodName).Invoke(this, null);
            return PlayerLoop.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in PlayerLoop.coroutines)
            {
                if (c.owner == this && c.methodName == methodName)
                {
                    c.finished = true;
                }
            }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            PlayerLoop.invokes.RemoveAll(i => i.owner == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal IEnumerator routine;
        internal bool finished;
        internal int readyFrame;
        internal float readyTime;
    }

    /// <summary>
    /// position is the parent's position plus localPosition: no rotation or scale.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// Setting the parent keeps the world position, as in Unity.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                bool was = gameObject.activeInHierarchy;
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
                if (!was && gameObject.activeInHierarchy)
                {
                    PlayerLoop.Activate(gameObject);
                }
                else if (was && !gameObject.activeInHierarchy)
                {
                    PlayerLoop.Deactivate(gameObject);
                }
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        internal void CopyPlaceFrom(Transform other)
        {
            parentTransform = other.parentTransform;
            parentTransform?.children[parentTransform.children.IndexOf(other)] = this;
            children.AddRange(other.children);
            foreach (Transform child in children)
            {
                child.parentTransform = this;
            }
            localPosition = other.localPosition;
            localScale = other.localScale;
        }
    }

    public class RectTransform : Transform
    {
    }
}
