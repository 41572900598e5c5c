/*
 * Runs coroutines on this MonoBehaviour for other code, and destroying its GameObject also stops
 * those coroutines.
 */
using System.Collections;
using UnityEngine;

public class CoroutineScript : MonoBehaviour
{
    public Coroutine CreateCoroutine(IEnumerator routine)
    {
        return StartCoroutine(routine);
    }

    public void DestroyCoroutine()
    {
        Destroy(this.gameObject);
    }
}
