using System;
using System.Collections.Generic;

/// <summary>
/// 全局事件派发：按事件名登记监听，派发时一个参数直接交给监听者，多个参数交数组，null 交 null。
/// </summary>
public class EventDispatcher
{
    private static EventDispatcher instance;

    public static EventDispatcher Instance
    {
        get
        {
            if (instance == null)
                instance = new EventDispatcher();
            return instance;
        }
    }

    private Dictionary<string, List<Action<object>>> dicListener = new Dictionary<string, List<Action<object>>>();

    public void AddListenerTrigger(string name, Action<object> listener)
    {
        List<Action<object>> list;
        if (!dicListener.TryGetValue(name, out list))
        {
            list = new List<Action<object>>();
            dicListener[name] = list;
        }
        list.Add(listener);
    }

    public void RemoveListenerTrigger(string name, Action<object> listener)
    {
        List<Action<object>> list;
        if (dicListener.TryGetValue(name, out list))
            list.Remove(listener);
    }

    public void InvokeTrigger(string name, params object[] args)
    {
        List<Action<object>> list;
        if (!dicListener.TryGetValue(name, out list))
            return;
        object value = args == null ? null : args.Length == 1 ? args[0] : args;
        // A snapshot, so a listener may add or remove listeners while the event is dispatched.
        foreach (Action<object> listener in list.ToArray())
            listener(value);
    }

    /// <summary>
    /// Drops every listener; a new start begins with none.
    /// </summary>
    public void Clear()
    {
        dicListener.Clear();
    }
}
