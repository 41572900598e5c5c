// Stand-in for the Unity engine: Application, Time, Input and SceneManager, all answered from the
// simulated player loop in Engine.cs.
namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Sets Engine.QuitRequested and raises Engine.Quit: the host ends.</summary>
        public static void Quit() => Engine.RequestQuit();

        internal static void RaiseLog(string condition, string stackTrace, LogType type) =>
            logMessageReceived?.Invoke(condition, stackTrace, type);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Time
    {
        public static float time => (float)Engine.clock;
        public static float deltaTime => Engine.deltaTime;
        public static float unscaledTime => (float)Engine.unscaledClock;
        public static float unscaledDeltaTime => Engine.unscaledDeltaTime;
        public static float realtimeSinceStartup => (float)Engine.unscaledClock;
        public static int frameCount => Engine.frameCount;

        public static float timeScale
        {
            get { return Engine.timeScale; }
            set { Engine.timeScale = value; }
        }
    }

    public static class Input
    {
        /// <summary>True during the frame after the host's Engine.PressKey(key).</summary>
        public static bool GetKeyDown(KeyCode key) => Engine.KeyDown(key);
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Delete, Menu,
        UpArrow, DownArrow, LeftArrow, RightArrow,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Destroys every root object, then asks the host (Engine.SceneBuilder) to build the scene.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);

        public static void LoadScene(string sceneName) => Engine.LoadScene(int.TryParse(sceneName, out int i) ? i : 0);
    }
}
