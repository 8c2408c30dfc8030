// Stand-in for the rest of the Unity engine that the game's scripts call (UnityEngine, UnityEngine.UI,
// UnityEngine.SceneManagement): time, input, logging, PlayerPrefs in memory, 2D bodies and colliders, the
// Animator, UI parts, and logging stand-ins for audio, the phone's Java side and quitting.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Escape, UpArrow, H, K }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => down.Contains(key);
        /// <summary>
        /// GetKeyDown answers as GetKey does, true for as long as the key is down, unlike Unity,
        /// where it is true only in the frame the key was pressed.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public enum LogType { Log }

    public static class Debug
    {
        public static void Log(object message) => Application.Log(message?.ToString());
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>Each frame after Update and Invoke, where the renderer's part comes.</summary>
        public static event Action onBeforeRender;

        internal static void Render() => onBeforeRender?.Invoke();

        internal static void Log(string line) => logMessageReceived?.Invoke(line, "", LogType.Log);

        public static void Quit() => Debug.Log("[app] quit");
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary and are lost when the program ends, unlike Unity,
        /// which saves PlayerPrefs to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>Blank placeholder for the game's art.</summary>
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        /// <summary>
        /// No sound plays in this stub; the clip's name is only logged, unlike Unity, which plays
        /// the clip at that point.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("[audio] " + clip.name);
    }

    /// <summary>The phone's Java side: each call is logged.</summary>
    public class AndroidJavaClass : IDisposable
    {
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public void CallStatic(string methodName, params object[] args) => Debug.Log("[java] " + className + "." + methodName);

        public void Dispose() { }
    }

    public struct RaycastHit2D
    {
        public Vector2 normal;
    }

    public class BoxCollider2D : Component
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        public Bounds bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale, extent = Vector3.Scale(scale, size);
                return new Bounds(transform.position + Vector3.Scale(scale, offset), new Vector3(Math.Abs(extent.x), Math.Abs(extent.y), 0));
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;
        public float mass = 1;

        public void AddForce(Vector2 force) => velocity = (Vector3)velocity + (Vector3)force * (Engine.FrameTime / mass);

        public void AddTorque(float torque) => angularVelocity += torque * Engine.FrameTime / mass;

        internal void Step(float deltaTime)
        {
            velocity = (Vector3)velocity + new Vector3(0, -9.81f * gravityScale * deltaTime);
            transform.position += (Vector3)velocity * deltaTime;
            transform.rotation *= Quaternion.Euler(new Vector3(0, 0, angularVelocity * deltaTime));
        }
    }

    public struct AnimatorStateInfo
    {
        public int shortNameHash;
    }

    /// <summary>
    /// Keeps the state, parameters and layer weights that are set. A trigger sends the animation events of
    /// the clip it starts, which the host adds with AddClipEvent, to the animator's object.
    /// </summary>
    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        readonly Dictionary<string, List<string>> clipEvents = new Dictionary<string, List<string>>();
        int state;

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char c in name) hash = hash * 31 + c;
            return hash;
        }

        public void AddClipEvent(string trigger, string function)
        {
            if (!clipEvents.ContainsKey(trigger)) clipEvents[trigger] = new List<string>();
            clipEvents[trigger].Add(function);
        }

        public void Play(int stateNameHash) => state = stateNameHash;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { shortNameHash = state };
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
        public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => layerWeights.TryGetValue(layerIndex, out float weight) ? weight : 0;

        /// <summary>
        /// A trigger in this stub is not stored and moves no state; it only sends the added clip
        /// events at once, unlike Unity, where the trigger waits for a transition that uses it.
        /// </summary>
        public void SetTrigger(string name)
        {
            if (clipEvents.TryGetValue(name, out List<string> functions))
                foreach (string function in functions) gameObject.SendMessage(function);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is swapped at the end of the current frame.</summary>
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.AI
{
    // Named by the scripts' using directives; nothing in it is used.
    internal static class Unused { }
}
