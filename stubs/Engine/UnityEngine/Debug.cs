// Stand-in for Unity's UnityEngine.Debug: writes "[Log] ...", "[Warning] ...", "[Error] ..." lines to standard
// output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Write("Log", message);
        public static void LogWarning(object message) => Write("Warning", message);
        public static void LogError(object message) => Write("Error", message);
        public static void LogException(Exception exception) => Write("Error", exception);

        private static void Write(string prefix, object message)
        {
            Console.Out.WriteLine($"[{prefix}] {message?.ToString() ?? "Null"}");
        }
    }
}
