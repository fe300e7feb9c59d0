// Stand-in for the Unity engine's player loop, scene loading and message sending. The host
// (example/) registers a builder for each scene, runs frames and delivers what Unity's input,
// physics and animation would: these are the members it calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const double FrameTime = 1.0 / 60;

        class Timer
        {
            public double due;
            public Action action;
            public Component owner;
            public bool cancelled;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Timer> timers = new List<Timer>();
        static List<(IEnumerator, MonoBehaviour)> nextFrame = new List<(IEnumerator, MonoBehaviour)>();
        static List<(IEnumerator, MonoBehaviour)> endOfFrame = new List<(IEnumerator, MonoBehaviour)>();
        static long frame;
        internal static readonly List<(IDisposable, Component)> owned = new List<(IDisposable, Component)>();

        public static readonly List<string> Output = new List<string>();
        internal static bool Loading { get; private set; }
        internal static string SceneName { get; private set; }
        static double Now { get { return frame * FrameTime; } }

        public static void Print(string line)
        {
            Output.Add(line);
            Console.WriteLine(line);
        }

        public static void Register(string sceneName, Action builder) { builders[sceneName] = builder; }

        public static void AddResource(string path, Object asset)
        {
            if (asset is GameObject go)
            {
                go.isAsset = true;
                roots.Remove(go);
            }
            Resources.assets[path] = asset;
        }

        // Ends the loaded scene, as a new run of the game would start: no scene, prefs read anew.
        public static void Reset()
        {
            Clear();
            SceneName = null;
            frame = 0;
            Output.Clear();
            Input.down = Input.up = false;
            PlayerPrefs.Load();
        }

        static void Clear()
        {
            foreach (var g in roots.ToList()) g.DestroyTree();
            roots.Clear();
            timers.Clear();
            nextFrame.Clear();
            endOfFrame.Clear();
            DisposeOwned();
        }

        // Ends the subscriptions (AddTo) of destroyed components.
        internal static void DisposeOwned()
        {
            foreach (var pair in owned.Where(p => p.Item2.destroyed).ToList())
            {
                owned.Remove(pair);
                pair.Item1.Dispose();
            }
        }

        /// <summary>
        /// Building, Awake and OnEnable all finish inside this call, whereas Unity's
        /// SceneManager.LoadScene completes loading in the next frame.
        /// </summary>
        public static void Load(string sceneName)
        {
            Print("[scene] " + sceneName);
            if (!builders.TryGetValue(sceneName, out Action build))
            {
                Print("[error] Scene '" + sceneName + "' couldn't be loaded");
                return;
            }
            Clear();
            SceneName = sceneName;
            Loading = true;
            try { build(); }
            finally { Loading = false; }
            var list = Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var m in list) m.AwakeOnce();
            foreach (var m in list.Where(m => !m.destroyed && m.gameObject.activeInHierarchy)) m.EnableOnce();
        }

        // The mouse button goes down or up at a screen point; the flags last to the end of the next frame.
        public static void Mouse(bool down, float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            if (down) Input.down = true;
            else Input.up = true;
        }

        public static void Run(double seconds)
        {
            // Time moves in whole frames of exactly 1/60 s: wait 0.5 runs 30 frames and wait 0.01
            // rounds to 1 frame, while Unity's frame lengths vary.
            long frames = (long)Math.Round(seconds / FrameTime);
            for (long i = 0; i < frames; i++) Frame();
        }

        static void Frame()
        {
            frame++;
            foreach (var m in Behaviours().Where(m => !m.started).ToList())
            {
                if (!Live(m) || m.started) continue;
                m.started = true;
                Send(m, "Start");
            }
            foreach (var m in Behaviours().Where(m => m.started).ToList())
            {
                if (Live(m)) Send(m, "Update");
            }
            RunTimers();
            var steps = nextFrame;
            nextFrame = new List<(IEnumerator, MonoBehaviour)>();
            foreach (var (routine, owner) in steps) Step(routine, owner);
            steps = endOfFrame;
            endOfFrame = new List<(IEnumerator, MonoBehaviour)>();
            foreach (var (routine, owner) in steps) Step(routine, owner);
            Input.down = Input.up = false;
        }

        static bool Live(MonoBehaviour m) { return !m.destroyed && m.isEnabled && m.gameObject.activeInHierarchy; }

        static void RunTimers()
        {
            while (true)
            {
                var next = timers.Where(t => t.due <= Now + 1e-9).OrderBy(t => t.due).FirstOrDefault();
                if (next == null) return;
                timers.Remove(next);
                if (next.cancelled || (next.owner is object && next.owner.destroyed)) continue;
                Guard(next.action);
            }
        }

        internal static IDisposable Schedule(double delay, Action action, Component owner)
        {
            var timer = new Timer { due = Now + delay, action = action, owner = owner };
            timers.Add(timer);
            return new Cancel(() => timer.cancelled = true);
        }

        internal class Cancel : IDisposable
        {
            readonly Action action;
            public Cancel(Action action) { this.action = action; }
            public void Dispose() { action(); }
        }

        // Runs a coroutine to its next yield; WaitForEndOfFrame resumes at this frame's end.
        internal static void Step(IEnumerator routine, MonoBehaviour owner)
        {
            if (owner.destroyed) return;
            bool more = false;
            Guard(() => more = routine.MoveNext());
            if (!more) return;
            if (routine.Current is WaitForEndOfFrame) endOfFrame.Add((routine, owner));
            else nextFrame.Add((routine, owner));
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (var child in root.transform.children.ToList())
            {
                foreach (var g in Tree(child.gameObject)) yield return g;
            }
        }

        // Every object of the loaded scene, active or not.
        public static IEnumerable<GameObject> Objects() { return roots.ToList().SelectMany(Tree).Where(g => !g.destroyed); }

        internal static IEnumerable<Component> Components()
        {
            return Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components);
        }

        static IEnumerable<MonoBehaviour> Behaviours() { return Components().OfType<MonoBehaviour>().Where(m => m.isEnabled); }

        // Calls the named method on every component of obj that has one, as Unity sends a message.
        public static void Deliver(GameObject obj, string method, params object[] args)
        {
            foreach (var m in obj.components.OfType<MonoBehaviour>().ToList()) Send(m, method, false, args);
        }

        internal static void Send(MonoBehaviour target, string method, bool reportMissing = false, params object[] args)
        {
            MethodInfo info = FindMethod(target.GetType(), method, args.Length);
            if (info == null)
            {
                if (reportMissing) Print("[error] Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            Guard(() => info.Invoke(target, args));
        }

        static MethodInfo FindMethod(Type type, string method, int argCount)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == argCount);
                if (info != null) return info;
            }
            return null;
        }

        // An exception from a script is printed, and the loop goes on, as Unity logs it.
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                // Only one location is printed, the first stack frame in a type without a
                // namespace, where Unity logs the full stack trace.
                var at = new StackTrace(e).GetFrames().Select(f => f.GetMethod()).FirstOrDefault(m => m?.DeclaringType != null && m.DeclaringType.Namespace == null);
                Print("[exception] " + e.GetType().Name + ": " + e.Message + (at != null ? " (at " + at.DeclaringType.Name + "." + at.Name + ")" : ""));
            }
        }
    }
}
