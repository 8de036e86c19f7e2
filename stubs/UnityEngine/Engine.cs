// A stand-in for the Unity engine: the frame step that the host drives, and the engine services
// that the scripts call (Input, Screen, Application, Debug, Resources).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: the scene's objects, and one frame at a time.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        /// <summary>
        /// One frame: Awake then Start for new behaviours, OnMouseDown on a tapped collider's
        /// scripts, then Update and OnGUI on every live behaviour.
        /// </summary>
        public static void Step()
        {
            Input.NextFrame();
            List<MonoBehaviour> fresh = behaviours.FindAll(b => !b.awoken);
            foreach (MonoBehaviour b in fresh)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (MonoBehaviour b in fresh)
            {
                b.started = true;
                Send(b, "Start");
            }
            if (Input.GetMouseButtonDown(0) && Camera.main != null)
            {
                Collider2D under = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                if (under != null)
                    foreach (MonoBehaviour b in under.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        Send(b, "OnMouseDown");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.started).ToArray())
                Send(b, "Update");
            GUI.BeginFrame();
            foreach (MonoBehaviour b in behaviours.Where(b => b.started).ToArray())
                Send(b, "OnGUI");
        }

        /// <summary>
        /// Empties the scene, the assets and the input, for a new scene in the same process.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            Resources.assets.Clear();
            Input.NextFrame(true);
            Application.quitRequested = false;
        }

        internal static void Remove(GameObject gameObject)
        {
            objects.Remove(gameObject);
            gameObject.components.ForEach(Remove);
        }

        internal static void Remove(Component component)
        {
            if (component is MonoBehaviour behaviour && behaviours.Remove(behaviour))
                behaviour.destroyed = true;
        }

        // Calls a script's message method, public or private, by name; a destroyed behaviour gets
        // none, and an exception is logged and the frame goes on, as in Unity.
        static void Send(MonoBehaviour behaviour, string message)
        {
            if (behaviour.destroyed)
                return;
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null)
                    continue;
                try
                {
                    method.Invoke(behaviour, null);
                }
                catch (TargetInvocationException e)
                {
                    Console.WriteLine(e.InnerException);
                }
                return;
            }
        }
    }

    /// <summary>
    /// The host feeds taps, drags and typed text, one frame each, in Unity's screen pixels (origin
    /// at the bottom-left).
    /// </summary>
    public static class Input
    {
        static readonly Queue<(bool down, bool held, Vector3? position, string text)> frames = new Queue<(bool, bool, Vector3?, string)>();
        static bool down, held;

        public static Vector3 mousePosition { get; private set; }
        public static string inputString { get; private set; } = "";

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;

        /// <summary>The button goes down at the point, and is up again on the next frame.</summary>
        public static void Tap(Vector3 point) => frames.Enqueue((true, true, point, ""));

        /// <summary>Down at one point, held while it moves to the other, then up.</summary>
        public static void Drag(Vector3 from, Vector3 to)
        {
            frames.Enqueue((true, true, from, ""));
            frames.Enqueue((false, true, to, ""));
        }

        public static void Type(string text) => frames.Enqueue((false, false, null, text));

        internal static void NextFrame(bool clear = false)
        {
            if (clear)
                frames.Clear();
            Vector3? position;
            (down, held, position, inputString) = frames.Count > 0 ? frames.Dequeue() : (false, false, null, "");
            mousePosition = position ?? mousePosition;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; }
        public static bool isPlaying => true;

        /// <summary>Raised by Quit; the host reads it and ends the run itself.</summary>
        public static bool quitRequested { get; internal set; }

        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object[]> assets = new Dictionary<string, Object[]>();

        /// <summary>
        /// The host hands assets in under a path; a GameObject handed in leaves the scene, as a
        /// prefab does, until it is instantiated.
        /// </summary>
        public static void Add(string path, params Object[] loaded)
        {
            foreach (GameObject prefab in loaded.OfType<GameObject>())
                Engine.Remove(prefab);
            assets[path] = loaded;
        }

        public static Object Load(string path) => assets.TryGetValue(path, out Object[] found) ? found[0] : null;

        public static T[] LoadAll<T>(string path) where T : Object =>
            assets.TryGetValue(path, out Object[] found) ? found.OfType<T>().ToArray() : new T[0];
    }
}
