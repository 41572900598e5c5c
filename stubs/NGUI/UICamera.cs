// Stand-in for NGUI's UICamera: the input. There is no screen or touch here; the host
// (example/Player, tests) acts through these calls instead.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public static class UICamera
{
    /// <summary>
    /// Clicks go: false when it is missing or inactive, else true (a disabled button on it ignores
    /// the click). Runs each UIButton's onClick while the button is enabled and isEnabled, then the
    /// UIEventListener's onClick(go), then sends OnClick to every behaviour of go.
    /// </summary>
    public static bool Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
            return false;
        MonoBehaviour[] behaviours = go.GetComponents<MonoBehaviour>();

        foreach (MonoBehaviour b in behaviours)
        {
            UIButton button = b as UIButton;
            if (button != null && button.enabled && button.isEnabled)
                EventDelegate.Execute(button.onClick);
        }
        if (go == null)
            return true;

        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener != null && listener.onClick != null)
            listener.onClick(go);

        foreach (MonoBehaviour b in behaviours)
        {
            if (b != null)
                SendOnClick(b);
        }
        return true;
    }

    /// <summary>
    /// Drags item onto surface through item's UIDragDropItem: OnDragDropStart(), OnDragDropMove
    /// (surface position - item position), OnDragDropRelease(surface). False when nothing happens
    /// (the item inactive, its UIDragDropItem missing or disabled) or when the surface can't be hit
    /// (inactive, or its collider disabled) and the item is released over nothing (null).
    /// </summary>
    public static bool Drag(GameObject item, GameObject surface)
    {
        if (item == null || surface == null || !item.activeInHierarchy)
            return false;
        UIDragDropItem drag = item.GetComponent<UIDragDropItem>();
        if (drag == null || !drag.enabled)
            return false;
        return drag.DragOnto(surface);
    }

    /// <summary>
    /// Scrolls a scroll view by whole rows (positive: down the list): each active UIWrapContent on
    /// it or under it moves its window and calls onInitializeItem for its children.
    /// </summary>
    public static void Scroll(GameObject scrollView, int rows)
    {
        if (scrollView == null || !scrollView.activeInHierarchy)
            return;
        foreach (UIWrapContent wrap in UIWrapContent.FindUnder(scrollView.transform))
            wrap.MoveRows(rows);
    }

    private static void SendOnClick(MonoBehaviour target)
    {
        const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
        {
            MethodInfo method = t.GetMethod("OnClick", flags, null, Type.EmptyTypes, null);
            if (method == null)
                continue;
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return;
        }
    }
}
