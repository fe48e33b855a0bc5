// Stand-in for UnityEngine.Debug (Unity engine): log lines to the console; a release build.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Fixed false here; in Unity it is true in the Editor and in development builds.
        /// </summary>
        public static bool isDebugBuild => false;

        public static void Log(object message) => Write("", message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => Write("Exception: ", exception);

        private static void Write(string level, object message) => Console.WriteLine(level + message);
    }
}
