// Stand-in for UnityEngine.Debug (Unity engine): logs to standard output (Log) or standard error
// (warnings, errors, exceptions, failed asserts) with their level, and raises Application's log event;
// isDebugBuild is false (a release build); only a test's own call sets it.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        /// <summary>A development build (Unity's build option): false, as the start is a release build; only a test sets it (stand-in only).</summary>
        public static bool isDebugBuild { get; set; }

        public static void Log(object message) { Write(LogType.Log, ToText(message), ""); }
        public static void LogWarning(object message) { Write(LogType.Warning, ToText(message), ""); }
        public static void LogError(object message) { Write(LogType.Error, ToText(message), new StackTrace(1, true).ToString()); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), ""); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), new StackTrace(1, true).ToString()); }

        public static void LogException(Exception exception)
        {
            // As Unity's console, the exception with the ones it wraps.
            for (Exception e = exception; e != null; e = e.InnerException)
                Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace ?? "");
        }

        public static void Assert(bool condition, string message)
        {
            if (!condition) Write(LogType.Assert, "Assertion failed: " + message, new StackTrace(1, true).ToString());
        }

        private static string ToText(object message) { return message == null ? "Null" : message.ToString(); }

        private static void Write(LogType type, string message, string stackTrace)
        {
            string line = "[" + type + "] " + message;
            if (type == LogType.Exception) line += "\n" + stackTrace;
            if (type == LogType.Log) Console.Out.WriteLine(line);
            else Console.Error.WriteLine(line);
            Application.RaiseLogMessage(message, stackTrace, type);
        }
    }
}
