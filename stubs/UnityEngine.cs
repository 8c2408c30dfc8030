// Stand-in for the Unity engine (UnityEngine): not the engine, a plain replacement that lets the game's
// scripts run on .NET. This file holds the objects, components and the engine's own loop: messages found by
// name, frames of game time, Invoke, and scene loading through builders that the host program registers.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in the engine, an object that has been destroyed compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject o in Engine.objects)
                if (o.activeInHierarchy)
                    foreach (Component c in o.components)
                        if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.activeSelf = original.activeSelf;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
                if (!(c is Transform)) copy.Attach(c.CopyTo(copy));
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            components.Add(component);
            if (!Engine.loading && activeInHierarchy && component is MonoBehaviour b) Engine.Enable(b);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!Engine.loading && was != activeInHierarchy) Engine.Activate(this, value);
        }

        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b) Engine.Send(b, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            // Only world position is kept; Unity's SetParent with worldPositionStays also keeps
            // world rotation and scale.
            if (worldPositionStays) position = world;
        }

        public Vector3 lossyScale => parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent is null) { localPosition = value; return; }
                Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position), scale = parent.lossyScale;
                localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
            }
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 up => rotation * Vector3.up;
    }

    /// <summary>
    /// The engine's player loop as the host program drives it; not part of Unity's API. The host registers a
    /// builder for each scene name, loads the first scene and calls Frame for each frame.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool loading;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string sceneToLoad;

        public static string SceneName { get; private set; }

        public static IReadOnlyList<GameObject> Objects => objects.ToArray();

        public static void RegisterScene(string name, Action build) => builders[name] = build;

        public static void PressKey(KeyCode key) => Input.down.Add(key);

        internal static void Load(string name) => sceneToLoad = name;

        /// <summary>
        /// One frame: Start for what has not started, then FixedUpdate and the physics step while time runs,
        /// Update, due Invokes, the renderer's part, and at the end of the frame a scene that LoadScene asked for.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = new List<MonoBehaviour>(Object.FindObjectsOfType<MonoBehaviour>());
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
            if (Time.deltaTime > 0)
            {
                // FixedUpdate runs once per frame here with the frame's scaled time, unlike Unity,
                // which runs it on a fixed step, zero or more times a frame.
                Each(behaviours, "FixedUpdate");
                foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) body.Step(Time.deltaTime);
            }
            Each(behaviours, "Update");
            foreach (var call in invokes.ToArray())
                if (call.time <= Time.time && invokes.Remove(call) && !call.target.destroyed) Send(call.target, call.method);
            Input.down.Clear();
            Application.Render();
            if (sceneToLoad != null) LoadScene();
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        static void Each(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Live(b)) Send(b, message);
        }

        static void LoadScene()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.Log("scene " + name + " is not built");
                return;
            }
            foreach (GameObject o in objects.ToArray())
            {
                if (o.activeInHierarchy) Activate(o, false);
                foreach (Component c in o.components)
                {
                    if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
                    c.destroyed = true;
                }
                o.destroyed = true;
            }
            objects.Clear();
            invokes.Clear();
            SceneName = name;
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (GameObject o in objects.ToArray())
                if (o.activeInHierarchy)
                    foreach (Component c in o.components.ToArray())
                        if (c is MonoBehaviour b) Enable(b);
        }

        internal static void Enable(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            Send(b, "OnEnable");
        }

        internal static void Activate(GameObject o, bool active)
        {
            foreach (Component c in o.components.ToArray())
                if (c is MonoBehaviour b)
                {
                    if (active) Enable(b);
                    else if (b.awoken) Send(b, "OnDisable");
                }
            foreach (Transform child in o.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject, active);
        }

        internal static void Send(MonoBehaviour target, string message)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
                methods[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            // A missing method is skipped silently, unlike Unity, where SendMessage and Invoke log
            // an error when no method receives the call.
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
