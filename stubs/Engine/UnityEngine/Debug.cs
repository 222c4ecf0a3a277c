// Stand-in for Unity's UnityEngine.Debug: writes "[Log] ...", "[Warning] ...", "[Error] ..." lines to standard
// output and raises the stand-in-only Logged event (tests read it).
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public static class Debug
    {
        public static event Action<LogType, string> Logged;

        public static void Log(object message) => Write(LogType.Log, "Log", message);
        public static void LogWarning(object message) => Write(LogType.Warning, "Warning", message);
        public static void LogError(object message) => Write(LogType.Error, "Error", message);
        public static void LogException(Exception exception) => Write(LogType.Exception, "Error", exception);

        private static void Write(LogType type, string prefix, object message)
        {
            var text = message?.ToString() ?? "Null";
            Console.Out.WriteLine($"[{prefix}] {text}");
            Logged?.Invoke(type, text);
        }
    }
}
