using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The game's singletons are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the Player does, on cleared PlayerPrefs, for each test.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// The engine logs an exception thrown in a message or coroutine and goes on, as Unity does;
    /// a test fails on any.
    /// </summary>
    private readonly List<string> exceptions = new List<string>();

    protected GameTest()
    {
        Engine.Reset();
        Application.logMessageReceived += OnLog;
        PlayerPrefs.DeleteAll();
        Engine.QuitRequested = false;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Purchasing.BillingStore.SetPaidForTest(false);
        UnityEngine.Random.InitState(1);
        Engine.SceneBuilder = id => new GameObject("GameManager").AddComponent<GameManager>();
        Engine.SceneBuilder(PlayerPrefsTool.SceneID);
        Engine.Step(Engine.FrameStep);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Engine.Reset();
        Assert.Empty(exceptions);
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type == LogType.Exception)
            exceptions.Add(condition + "\n" + stackTrace);
    }

    protected static PlayerInfo Player
    {
        get { return PlayerInfo.GetSingleton(); }
    }

    protected static T View<T>(string name) where T : ViewBase
    {
        return ViewManager.GetSingleton().GetView<T>(name);
    }

    protected static GameObject Find(string path)
    {
        GameObject go = Engine.Find(path);
        Assert.True(go != null, "no such object: " + path);
        return go;
    }

    /// <summary>
    /// Clicks as the host does, then runs one frame.
    /// </summary>
    protected static void Click(string path)
    {
        Assert.True(UICamera.Click(Find(path)), "not clickable: " + path);
        Engine.Step(Engine.FrameStep);
    }

    protected static string Text(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    protected static bool Active(string path)
    {
        GameObject go = Engine.Find(path);
        return go != null && go.activeInHierarchy;
    }

    protected static void Wait(float seconds)
    {
        Engine.Run(seconds);
    }
}
