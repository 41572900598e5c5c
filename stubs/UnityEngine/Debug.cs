// Stand-in for the Unity engine: Debug, the log. Each line goes to Console.Out (warnings, errors and
// exceptions with a "[warning] "/"[error] "/"[exception] " prefix) and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Write(message, "", LogType.Log);
        public static void LogWarning(object message) => Write(message, "", LogType.Warning);
        public static void LogError(object message) => Write(message, "", LogType.Error);
        public static void LogException(Exception exception) =>
            Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);

        private static void Write(object message, string stackTrace, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "[warning] "
                : type == LogType.Exception ? "[exception] " : "[error] ";
            Console.Out.WriteLine(prefix + text);
            if (stackTrace.Length > 0)
                Console.Out.WriteLine(stackTrace);
            Application.RaiseLog(text, stackTrace, type);
        }
    }
}
