// Stand-in for the Unity engine: the player loop the host drives (simulated clock, Start/Update,
// coroutines, timed Destroy, key presses), message sending by reflection, and the host API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static float FrameStep = 0.1f;
        public static Action<int> SceneBuilder;
        public static bool QuitRequested;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, double>> timedDestroys = new List<KeyValuePair<Object, double>>();
        private static HashSet<KeyCode> keysPending = new HashSet<KeyCode>(), keysThisFrame = new HashSet<KeyCode>();
        private static readonly Dictionary<string, MethodInfo> messageCache = new Dictionary<string, MethodInfo>();

        internal static double clock;
        internal static float deltaTime;
        internal static int frameCount;

        /// <summary>Live root objects, in creation order.</summary>
        public static List<GameObject> Roots => roots;

        /// <summary>One frame: clock += dt; pending Start(); Update(); coroutines; timed Destroy.</summary>
        public static void Step(float dt)
        {
            frameCount++;
            deltaTime = dt;
            clock += deltaTime;
            keysThisFrame = keysPending;
            keysPending = new HashSet<KeyCode>();
            behaviours.RemoveAll(b => b.destroyed);

            for (int pass = 0; pass < 10; pass++)   // Starts of behaviours made by Starts come too
            {
                var waiting = behaviours.FindAll(b => !b.started && b.isActiveAndEnabled);
                if (waiting.Count == 0)
                    break;
                foreach (var b in waiting)
                    if (!b.started && b.isActiveAndEnabled)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
            }
            foreach (var b in behaviours.ToArray())
                if (b.started && b.isActiveAndEnabled)
                    Send(b, "Update");
            foreach (var co in coroutines.ToArray())
            {
                if (co.done)
                    continue;
                if (!co.owner.IsAlive || !co.owner.gameObject.activeInHierarchy)
                    Stop(co);
                else if (Ready(co))
                    Advance(co);
            }
            coroutines.RemoveAll(co => co.done);
            foreach (var due in timedDestroys.FindAll(d => d.Value <= clock + 1e-5))
            {
                timedDestroys.Remove(due);
                // Object.Destroy in this stub destroys only GameObjects, so a component queued
                // here stays in place. Unity removes a component destroyed with a delay.
                Object.Destroy(due.Key);
            }
            keysThisFrame.Clear();
        }

        /// <summary>Frames of FrameStep until the clock has advanced by seconds.</summary>
        public static void Run(float seconds)
        {
            double end = clock + seconds;
            while (clock < end - 1e-5)
                Step((float)Math.Min(FrameStep, end - clock));
        }

        /// <summary>Destroys every scene object; clock to 0; no pending input, coroutines or timed destroys.</summary>
        public static void Reset()
        {
            foreach (var go in roots.ToArray())
                go.DestroyTree();
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            timedDestroys.Clear();
            keysPending.Clear();
            keysThisFrame.Clear();
            clock = 0;
            deltaTime = 0;
            frameCount = 0;
            QuitRequested = false;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Resources.ClearCache();
        }

        /// <summary>
        /// '/'-separated; the first segment is the first object of that name anywhere in the scene
        /// (depth-first over the roots), the rest are child names or "#i" (the i-th child). Inactive
        /// objects are found too. Null when absent.
        /// </summary>
        public static GameObject Find(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return null;
            var segments = path.Trim().Split('/');
            Transform start = null;
            foreach (var root in roots)
                if (!((start = FindByName(root.transform, segments[0])) is null))
                    break;
            var found = start is null ? null : Transform.Walk(start, segments, 1, true);
            return found is null ? null : found.gameObject;
        }

        private static Transform FindByName(Transform t, string name)
        {
            if (t.name == name)
                return t;
            foreach (var child in t.children)
                if (FindByName(child, name) is Transform found)
                    return found;
            return null;
        }

        /// <summary>OnTriggerEnter(other's Collider) on the target's behaviours.</summary>
        public static void Trigger(GameObject target, GameObject other)
        {
            if (target == null || !target.activeInHierarchy)
                return;
            Collider collider = other == null ? null : other.GetComponent<Collider>();
            foreach (var c in target.components.ToArray())
                Send(c, "OnTriggerEnter", collider, true);
        }

        /// <summary>Input.GetKeyDown(key) is true during the next frame only.</summary>
        public static void PressKey(KeyCode key) => keysPending.Add(key);

        internal static bool KeyDown(KeyCode key) => keysThisFrame.Contains(key);

        internal static void RequestQuit()
        {
            // This only sets a flag for the host to read, and the loop keeps running. In a built
            // Unity player, Application.Quit ends the application.
            QuitRequested = true;
        }

        internal static void LoadScene(int index)
        {
            // The old scene is torn down and the new one is built at once, inside the calling
            // frame. Unity's SceneManager.LoadScene finishes the load in the next frame.
            foreach (var go in roots.ToArray())
                go.DestroyTree();
            SceneBuilder?.Invoke(index);
        }

        internal static void DestroyLater(Object obj, float t) =>
            timedDestroys.Add(new KeyValuePair<Object, double>(obj, clock + t));

        /// <summary>Calls the message method on a MonoBehaviour (private ones and base classes' too).</summary>
        internal static bool Send(Component target, string message, object arg = null, bool hasArg = false)
        {
            if (!(target is MonoBehaviour) || target.destroyed)
                return false;
            var method = FindMessage(target.GetType(), message, hasArg ? 1 : 0);
            if (method == null || hasArg && arg != null && !method.GetParameters()[0].ParameterType.IsInstanceOfType(arg))
                return false;
            try
            {
                method.Invoke(target, hasArg ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        // The first method of that name and argument count up the type chain (virtual calls do overrides).
        private static MethodInfo FindMessage(Type type, string message, int argCount)
        {
            string key = type.AssemblyQualifiedName + ":" + message + ":" + argCount;
            if (messageCache.TryGetValue(key, out var found))
                return found;
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = Array.Find(t.GetMethods(flags), m => m.Name == message
                    && m.GetParameters().Length == argCount && !m.ContainsGenericParameters);
            return messageCache[key] = found;
        }

        // ---- coroutines: run to the first yield at once, then resumed once a frame when ready ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var co = new Coroutine { owner = owner, routine = routine, method = method };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopRoutines(Predicate<Coroutine> match) => coroutines.FindAll(match).ForEach(Stop);

        private static void Stop(Coroutine co)
        {
            co.done = true;
        }

        private static void Advance(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || co.done)
            {
                co.done = true;
                return;
            }
            co.waitFor = co.routine.Current;
            co.yieldFrame = frameCount;
            if (co.waitFor is WaitForSeconds wait)
                co.resumeAt = clock + wait.seconds;
        }

        private static bool Ready(Coroutine co)
        {
            if (frameCount <= co.yieldFrame)
                return false;
            if (co.waitFor is WaitForSeconds)
                return clock >= co.resumeAt - 1e-5;
            // Any yield other than WaitForSeconds resumes on the next frame, including a Coroutine
            // returned by a nested StartCoroutine. Unity waits for a yielded Coroutine to finish.
            return true;
        }
    }
}
