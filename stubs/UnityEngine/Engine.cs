// A plain stand-in for the Unity engine, not the engine: the frame loop that the host calls once
// a frame, coroutines, input, time, scene loading and quitting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Host side: the objects of the loaded scenes and one frame at a time.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();

        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
        }

        /// <summary>
        /// One frame with these keys held: input, time, Start, FixedUpdate, physics, Update,
        /// coroutines, animation events, LateUpdate, then a scene load asked for in this frame.
        /// </summary>
        public static void Frame(params string[] keys)
        {
            Input.Next(keys);
            Time.time += Time.deltaTime;
            foreach (var b in Live<Behaviour>())
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            Send("FixedUpdate");
            Physics2D.Step();
            Send("Update");
            foreach (var r in routines.ToArray())
                if (!r.owner || !r.owner.gameObject.activeInHierarchy || Time.time >= r.until && !Advance(r))
                    routines.Remove(r);
            foreach (var a in Live<Animator>())
                a.Step();
            Send("LateUpdate");
            SceneManagement.SceneManager.Apply();
        }

        /// <summary>
        /// The components of type T on active objects, the disabled behaviours left out.
        /// </summary>
        internal static List<T> Live<T>() where T : Component
        {
            var list = new List<T>();
            foreach (var g in objects.ToArray())
                if (g.activeInHierarchy)
                    foreach (var c in g.components)
                        if (c is T t && !(c is Behaviour b && !b.enabled))
                            list.Add(t);
            return list;
        }

        static void Send(string message)
        {
            foreach (var b in Live<Behaviour>())
                if (b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, message);
        }

        /// <summary>
        /// Calls the instance method of that name, public or not, if it takes these arguments.
        /// </summary>
        internal static void Call(Component c, string message, params object[] args)
        {
            var key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && !c.destroyed && m.GetParameters().Length == args.Length)
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var r = new Routine { owner = owner, steps = steps };
            if (Advance(r))
                routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            if (!r.steps.MoveNext())
                return false;
            // WaitForSeconds resumes once its time is over, anything else on the next frame; less a
            // hair, so that the float sum of the steps costs no extra frame.
            r.until = Time.time + (r.steps.Current is WaitForSeconds w ? w.seconds : Time.deltaTime / 2) - 1e-4f;
            return true;
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime = 0.02f;
    }

    public enum KeyCode { Space, Z, X, C }

    /// <summary>
    /// Keys by name: left right up down space z x c. Down means held this frame and not the last.
    /// </summary>
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>();
        static HashSet<string> last = new HashSet<string>();

        internal static void Next(string[] keys)
        {
            last = held;
            held = new HashSet<string>(keys);
        }

        static float Key(string name) => held.Contains(name) ? 1 : 0;

        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Key("right") - Key("left") : Key("up") - Key("down");

        // Jump is the only button: the space key.
        public static bool GetButton(string buttonName) => held.Contains("space");

        public static bool GetKeyDown(string name) => held.Contains(name) && !last.Contains(name);

        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Host side: the build list, each scene's name and the method that builds it.
        /// </summary>
        public static List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        public static string activeScene;
        static int next = -1;

        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;

        public static void LoadScene(string sceneName) => next = scenes.FindIndex(s => s.name == sceneName);

        /// <summary>
        /// At the end of the frame: everything not kept by DontDestroyOnLoad goes, then the new scene is built.
        /// </summary>
        internal static void Apply()
        {
            if (next < 0)
                return;
            var scene = scenes[next];
            next = -1;
            foreach (var g in Engine.objects.ToArray())
                if (!g.kept)
                    Object.Destroy(g);
            activeScene = scene.name;
            scene.build();
        }
    }
}
