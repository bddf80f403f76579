// A stand-in for the Unity engine: the scene, the player loop, input, time and the host's calls
// that Unity's own scene files and physics would make. See README.md.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: holds the scene and runs one frame a call.</summary>
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>Start once for each component not yet started, Update on every enabled behaviour of an
        /// active object, then the coroutines.</summary>
        public static void RunFrame()
        {
            if (Application.quitCalled) return;
            Time.frameCount++;
            List<MonoBehaviour> behaviours = ActiveComponents().OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b && b.enabled))
                Call(behaviour, "Update");
            behaviours.ForEach(b => b.RunCoroutines());
            Input.EndFrame();
            Time.time += Time.deltaTime;
        }

        internal static IEnumerable<Component> ActiveComponents() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components);

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) RunFrame();
        }

        /// <summary>An empty scene, no input held, 1/60 s frames.</summary>
        public static void NewScene()
        {
            objects.Clear();
            Input.Clear();
            Time.deltaTime = 1f / 60f;
            Time.time = 0f;
            Application.quitCalled = false;
            SceneManagement.SceneManager.LoadScene(0);
        }

        /// <summary>As the Inspector does: sets a serialized field, public or not.</summary>
        public static void SetField(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        /// <summary>Calls the named method, public or not, with the value where it takes one; false when there is none.</summary>
        internal static bool Call(object target, string methodName, object value = null)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return false;
            object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            return true;
        }
    }

    public enum KeyCode { Space, E, Mouse0, Mouse1, Mouse2 }

    /// <summary>The host sets what is held before each frame.</summary>
    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void Hold(KeyCode key, bool down = true)
        {
            if (down) held.Add(key); else held.Remove(key);
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static float GetAxisRaw(string axisName) => System.Math.Sign(GetAxis(axisName));

        internal static void EndFrame() => heldBefore = new HashSet<KeyCode>(held);

        internal static void Clear()
        {
            held.Clear();
            heldBefore.Clear();
            axes.Clear();
        }
    }

    public static class Time
    {
        /// <summary>The frame's length, 1/60 s unless the host sets another.</summary>
        public static float deltaTime { get; set; } = 1f / 60f;
        public static int frameCount { get; internal set; }
        /// <summary>The frame time run since the scene began.</summary>
        public static float time { get; internal set; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
        public static void LogError(object message) => System.Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>Set by Quit; the player loop runs no more frames.</summary>
        public static bool quitCalled { get; internal set; }
        public static void Quit() => quitCalled = true;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public class SerializeField : System.Attribute { }

    public class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    /// <summary>Scene files are not written: loading only makes the index the active scene's.</summary>
    public static class SceneManager
    {
        static Scene active;
        public static void LoadScene(int sceneBuildIndex) => active.buildIndex = sceneBuildIndex;
        public static Scene GetActiveScene() => active;
    }
}
