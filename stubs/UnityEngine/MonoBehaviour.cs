// Stand-in for the Unity engine: MonoBehaviour (coroutines, Invoke) and the yield instructions.
// The scheduler that resumes coroutines each frame is in Engine.cs.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        /// <summary>Starts the (private too) method of that name; StopCoroutine(name) stops it.</summary>
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = null;
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = GetType(); t != null && method == null; t = t.BaseType)
                method = Array.Find(t.GetMethods(flags), m => m.Name == methodName
                    && typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && m.GetParameters().Length <= 1);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (!gameObject.activeInHierarchy)
                return Begin(null, methodName);
            try
            {
                var args = method.GetParameters().Length == 1 ? new[] { value } : null;
                return Begin((IEnumerator)method.Invoke(this, args), methodName);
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
        public void StopCoroutine(IEnumerator routine) =>
            Engine.StopRoutines(co => ReferenceEquals(co.owner, this) && co.routine == routine);
        public void StopCoroutine(Coroutine routine) =>
            Engine.StopRoutines(co => co == routine && ReferenceEquals(co.owner, this));
        public void StopAllCoroutines() => Engine.StopRoutines(co => ReferenceEquals(co.owner, this));

        /// <summary>Calls the method by name after time simulated seconds.</summary>
        public void Invoke(string methodName, float time) => Begin(InvokeLater(methodName, time), "\u0001" + methodName);
        public void CancelInvoke(string methodName) => StopCoroutine("\u0001" + methodName);

        private IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName);
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction
    {
    }

    /// <summary>A running coroutine; yielding it waits until it has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;       // the name it was started by, if any
        internal bool done;
        internal object waitFor;      // what it yielded last
        internal int yieldFrame;      // frame of that yield
        internal double resumeAt;     // for WaitForSeconds
        internal Coroutine child;     // a yielded IEnumerator run as part of this one
    }

    /// <summary>Waits for seconds of the simulated clock (Time.time).</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;
    }
}
