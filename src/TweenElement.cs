using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays, reverses or resets the UITweeners of one group under a node, and clears them again.
/// </summary>
public class TweenElement
{
    private List<UITweener> listTweener = new List<UITweener>();
    private Transform main;
    private int group;

    public TweenElement(Transform main, TweentriggerType type, bool reset, bool forward, int group)
    {
        this.main = main;
        this.group = group;
        foreach (UITweener tweener in main.GetComponentsInChildren<UITweener>(true))
        {
            if (tweener.tweenGroup != group)
                continue;
            listTweener.Add(tweener);
            if (reset)
                tweener.ResetToBeginning();
            else if (forward)
                tweener.PlayForward();
            else
                tweener.PlayReverse();
        }
    }

    public void DoClear()
    {
        foreach (UITweener tweener in listTweener)
        {
            if (tweener != null)
                tweener.ResetToBeginning();
        }
        listTweener.Clear();
    }

    /// <summary>
    /// Clears and returns a fresh element of the given type and group on the same node, reset.
    /// </summary>
    public TweenElement DoClear(TweentriggerType type, int group)
    {
        DoClear();
        return new TweenElement(main, type, true, false, group);
    }
}
