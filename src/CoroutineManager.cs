using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs coroutines that must outlive the object that starts them, on one CoroutineScript object a
/// type.
/// </summary>
public class CoroutineManager
{
    private static Dictionary<CoroutineManagerType, CoroutineScript> dicScript = new Dictionary<CoroutineManagerType, CoroutineScript>();

    public static Coroutine CreateCoroutine(CoroutineManagerType type, IEnumerator routine)
    {
        CoroutineScript script;
        // A script destroyed with its scene compares equal to null and is made again.
        if (!dicScript.TryGetValue(type, out script) || script == null)
        {
            script = new GameObject("Coroutine_" + type).AddComponent<CoroutineScript>();
            dicScript[type] = script;
        }
        return script.CreateCoroutine(routine);
    }
}
