/*
 * Raises the gold tween play event when a collider with the gold tween end tag enters this
 * trigger.
 */
using UnityEngine;

public class GoldItemTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == GameConfigSelf.GoldTweenEnd)
        {
            EventDispatcher.Instance.InvokeTrigger(EventNameList.OnGoldTweenPlay, null);
        }
    }
}
