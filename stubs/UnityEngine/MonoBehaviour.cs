// Stand-in for the Unity engine: MonoBehaviour (coroutines) and the yield instructions.
// The scheduler that resumes coroutines each frame is in Engine.cs.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);

        /// <summary>Starts the (private too) method of that name; StopCoroutine(name) stops it.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = null;
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = GetType(); t != null && method == null; t = t.BaseType)
                method = Array.Find(t.GetMethods(flags), m => m.Name == methodName
                    && typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && m.GetParameters().Length == 0);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (!gameObject.activeInHierarchy)
                return Begin(null, methodName);
            try
            {
                return Begin((IEnumerator)method.Invoke(this, null), methodName);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        private Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            return Engine.StartRoutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) =>
            Engine.StopRoutines(co => ReferenceEquals(co.owner, this) && co.method == methodName);
        public void StopCoroutine(Coroutine routine) =>
            Engine.StopRoutines(co => co == routine && ReferenceEquals(co.owner, this));
        public void StopAllCoroutines() => Engine.StopRoutines(co => ReferenceEquals(co.owner, this));
    }

    /// <summary>A running coroutine.</summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;       // the name it was started by, if any
        internal bool done;
        internal object waitFor;      // what it yielded last
        internal int yieldFrame;      // frame of that yield
        internal double resumeAt;     // for WaitForSeconds
    }

    /// <summary>Waits for seconds of the simulated clock (Time.time).</summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
