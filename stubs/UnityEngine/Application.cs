// Stand-in for the Unity engine: Application, Time, Input and SceneManager, all answered from the
// simulated player loop in Engine.cs.
namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Sets Engine.QuitRequested: the host ends.</summary>
        public static void Quit() => Engine.RequestQuit();

        internal static void RaiseLog(string condition, string stackTrace, LogType type) =>
            logMessageReceived?.Invoke(condition, stackTrace, type);
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public enum LogType { Error, Warning, Log, Exception }

    public static class Time
    {
        public static float time => (float)Engine.clock;
        public static float deltaTime => Engine.deltaTime;
        public static float realtimeSinceStartup => (float)Engine.clock;
    }

    public static class Input
    {
        /// <summary>True during the frame after the host's Engine.PressKey(key).</summary>
        public static bool GetKeyDown(KeyCode key) => Engine.KeyDown(key);
    }

    public enum KeyCode
    {
        Return, Escape, Space,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Destroys every root object, then asks the host (Engine.SceneBuilder) to build the scene.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
    }
}
