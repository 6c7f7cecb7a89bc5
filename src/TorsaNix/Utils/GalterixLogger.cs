/*
 * Writes timestamped lines tagged with severity and module to Unity's console, dropping any below
 * the shared static GlobalLogLevel. Every helper funnels into Log(Severity, string, string), which
 * filters, formats and picks LogError, LogWarning or Log; the lazy, format and Hashtable overloads
 * only build the message text before that call.
 */
using System;

namespace TorsaNix.Utils
{
    /// <summary>
    /// Logs "[time][Severity][Module] message" lines through Unity's Debug (the form that
    /// Foundation.Console parses back); lines below GlobalLogLevel are dropped.
    /// </summary>
    public class GalterixLogger
    {
        /// <summary>
        /// Declaration order is the ranking: Log compares values with &lt; and &gt;=, so inserting
        /// a member here shifts which messages pass the filter.
        /// </summary>
        public enum Severity
        {
            Trace,
            Debug,
            Info,
            Notice,
            Warning,
            Error,
            Fatal
        }

        //! Codes that tests report with, to tell the SDK's parts apart
        public enum Channel
        {
            Core = 1,
            ScalableServer = 2
        }

        //! Builds its message only when it is logged
        public delegate string LazyString();

        protected GalterixLogger() { }

        /// <summary>
        /// Shared by all callers; with the default Debug, only Trace messages are dropped.
        /// </summary>
        public static Severity GlobalLogLevel { get; set; } = Severity.Debug;

        public static bool IsDebugBuild => UnityEngine.Debug.isDebugBuild;

        #region Log

        public static void Log(Severity severity, string module, string message)
        {
            if (severity < GlobalLogLevel)
                return;

            // Uses local time from DateTime.Now; a Warning from module Net gives
            // [hh:mm:ss.fff][Warning][Net] followed by a space and the message.
            string line = $"[{DateTime.Now:HH:mm:ss.fff}][{severity}][{module}] {message}";
            // Error and Fatal both go to LogError; Trace through Notice go to plain Log.
            if (severity >= Severity.Error)
                UnityEngine.Debug.LogError(line);
            else if (severity == Severity.Warning)
                UnityEngine.Debug.LogWarning(line);
            else
                UnityEngine.Debug.Log(line);
        }

        public static void Log(Severity severity, string module, LazyString lazyMessage)
        {
            // The level is checked before calling the delegate, so a filtered message never pays
            // for building its text; Log then checks it a second time.
            if (severity >= GlobalLogLevel)
                Log(severity, module, lazyMessage());
        }

        public static void LogException(Exception exception, string module, Severity severity = Severity.Error)
        {
            // The exception's full ToString, stack trace included, becomes the message; a null
            // exception throws here.
            Log(severity, module, exception.ToString());
        }

        public static void Trace(string module, string message) => Log(Severity.Trace, module, message);
        public static void Debug(string module, string message) => Log(Severity.Debug, module, message);
        //! The message is a format when arguments are given
        public static void Debug(string module, string format, params object[] args) => Log(Severity.Debug, module, args == null || args.Length == 0 ? format : string.Format(format, args));
        public static void Info(string module, string message) => Log(Severity.Info, module, message);
        public static void Notice(string module, string message) => Log(Severity.Notice, module, message);
        public static void Warning(string module, string message) => Log(Severity.Warning, module, message);
        public static void Error(string module, string message) => Log(Severity.Error, module, message);
        public static void Fatal(string module, string message) => Log(Severity.Fatal, module, message);

        public static void Warning(string module, LazyString lazyMessage) => Log(Severity.Warning, module, lazyMessage);
        public static void Error(string module, LazyString lazyMessage) => Log(Severity.Error, module, lazyMessage);

        //! The parameters follow the message as "{key=value, ...}"
        public static void Info(string module, string message, System.Collections.Hashtable parameters) => Log(Severity.Info, module, message + " " + _Format(parameters));
        public static void Warning(string module, string message, System.Collections.Hashtable parameters) => Log(Severity.Warning, module, message + " " + _Format(parameters));
        public static void Error(string module, string message, System.Collections.Hashtable parameters) => Log(Severity.Error, module, message + " " + _Format(parameters));

        /// <summary>
        /// Renders as {key=value, ...} and recurses into nested Hashtables, so a table holding a=1
        /// and b holding c=2 gives {a=1, b={c=2}}; a null table gives {}. Entry order is whatever
        /// order the Hashtable enumerates in.
        /// </summary>
        private static string _Format(System.Collections.Hashtable parameters)
        {
            var entries = new System.Collections.Generic.List<string>();
            foreach (System.Collections.DictionaryEntry entry in parameters ?? new System.Collections.Hashtable())
                entries.Add($"{entry.Key}={(entry.Value is System.Collections.Hashtable ? _Format((System.Collections.Hashtable)entry.Value) : entry.Value)}");
            return "{" + string.Join(", ", entries) + "}";
        }

        #endregion

        #region Conditional log

        //! Logs only when the condition holds
        public static void Info(bool condition, string module, string message) { if (condition) Info(module, message); }
        /// <summary>
        /// The condition is tested first, and the level filter still applies afterward.
        /// </summary>
        public static void Warning(bool condition, string module, string message) { if (condition) Warning(module, message); }
        public static void Error(bool condition, string module, string message) { if (condition) Error(module, message); }

        #endregion
    }
}
