// Stand-in for NGUI's EventDelegate: a callback kept in a list such as UIButton.onClick.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback callback;

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    /// <summary>Runs the callback; false when there is none.</summary>
    public bool Execute()
    {
        if (callback == null)
            return false;
        callback();
        return true;
    }

    /// <summary>
    /// Runs every delegate of the list as it was when called: delegates added or removed by a
    /// callback take effect from the next call.
    /// </summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
            return;
        List<EventDelegate> snapshot = new List<EventDelegate>(list);
        for (int i = 0; i < snapshot.Count; i++)
        {
            if (snapshot[i] != null)
                snapshot[i].Execute();
        }
    }
}
