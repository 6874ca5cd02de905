// Stand-in for the Unity engine, which is the host and is not rebuilt: only the members that the
// game's scripts call, plus what the engine does to run them (components on objects, Start and
// Update each frame, coroutines, keys, trigger messages). No physics, rendering or scene files.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
    }

    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag;
        public Transform transform;

        public GameObject()
        {
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the named method on each behaviour of the object, as the physics does for
        /// trigger contacts. A behaviour is always started before it gets a message.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.StartOnce();
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component { public Vector3 position; }
    public class Sprite { public string name; }
    public class SpriteRenderer : Component { public Sprite sprite; public bool flipX; }
    public class TextMesh : Component { public string text; }
    public class Collider2D : Component { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal double resumeAt;
    }

    public class MonoBehaviour : Component
    {
        bool started;
        readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the routine up to its first yield at once.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        /// <summary>Stops only the coroutine of this same enumerator object.</summary>
        public void StopCoroutine(IEnumerator routine) => coroutines.RemoveAll(c => c.routine == routine);

        void Advance(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
                coroutine.resumeAt = Engine.time + ((WaitForSeconds)coroutine.routine.Current).seconds;
            else
                coroutines.Remove(coroutine);
        }

        internal void ResumeCoroutines()
        {
            foreach (var coroutine in coroutines.Where(c => c.resumeAt <= Engine.time).ToList())
                Advance(coroutine);
        }

        internal void StartOnce()
        {
            if (started) return;
            started = true;
            Call("Start");
        }

        // Start, Update and the trigger methods are private, so the engine calls them by name.
        internal void Call(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public enum KeyCode { A, D, S, W, Space }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = held;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time { public static float deltaTime { get; internal set; } }

    public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }

    /// <summary>The host's side: runs frames of the scene.</summary>
    public static class Engine
    {
        internal static double time;

        /// <summary>Runs frames of deltaTime seconds with keys held: they go down in the first frame
        /// and up after the last. Each behaviour starts before its first Update, and coroutines
        /// resume after the Updates of a frame.</summary>
        public static void Run(int frames, float deltaTime, params KeyCode[] keys)
        {
            Input.held = new HashSet<KeyCode>(keys);
            for (int i = 0; i < frames; i++)
            {
                Input.down = i == 0 ? Input.held : new HashSet<KeyCode>();
                Time.deltaTime = deltaTime;
                time += deltaTime;
                var behaviours = GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
                behaviours.ForEach(b => b.StartOnce());
                behaviours.ForEach(b => b.Call("Update"));
                behaviours.ForEach(b => b.ResumeCoroutines());
            }
            Input.held = Input.down = new HashSet<KeyCode>();
        }
    }
}
