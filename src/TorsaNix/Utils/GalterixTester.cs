/*
 * Sends failed checks and direct reports through one replaceable handler. The default handler
 * logs, may show a toast, records an analytics event and throws on Fatal. The Test overloads call
 * the handler only when the condition is false and return the condition. The lazy overload builds
 * its message only on failure.
 */
using System;
using TorsaNix.UserInterface;
using TorsaNix.Analytics;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

namespace TorsaNix.Utils
{
    public class GalterixTester
    {
        //! Provide a way for beacons to catch all tests conditions
        public delegate void TestFailedConditionHandler(GalterixLogger.Severity severity, string module, string message, int? code);
        /// <summary>
        /// While this is null, every Test and Report call uses the default handler. Assigning one
        /// replaces the default entirely, including its throw on Fatal.
        /// </summary>
        public static TestFailedConditionHandler FailedConditionHandler { get; set; }

        public static readonly TestFailedConditionHandler DefaultFailedConditionHandler = delegate (GalterixLogger.Severity severity, string module, string message, int? code)
        {
            // With module "Net" and code 7 the tag is "Net-7"; with no code it is just "Net".
            string testStr = code.HasValue ? $"{module}-{code}" : module;

            GalterixLogger.Log(severity, testStr, message);

            bool wasInterfaceToasted = false;
            // Toasts only for Error or worse, in debug builds, during play; the flag tells
            // analytics whether a toast was shown.
            if (severity >= GalterixLogger.Severity.Error && GalterixLogger.IsDebugBuild && UnityEngine.Application.isPlaying)
            {
                ToasterController.InstantiateToaster(testStr, message, true, true);
                wasInterfaceToasted = true;
            }

            AnalyticsEvents.LogDebugEvent(wasInterfaceToasted, severity.ToString().ToLower(), testStr, message);

            // Logging and analytics run before this throw, so a fatal report is still recorded.
            if (severity >= GalterixLogger.Severity.Fatal)
            {
                throw new Exception($"{testStr} - {message}");
            }
        };

        //! Handle conditions raised up described by an externally defined object
        public static bool Test(bool condition, GalterixLogger.Severity severity, string module, GalterixLogger.LazyString failedConditionLazyMessage, int? code = null)
        {
            if (!condition)
            {
                (FailedConditionHandler ?? DefaultFailedConditionHandler)(severity, module, failedConditionLazyMessage(), code);
            }

            return condition;
        }

        public static bool Test(bool condition, GalterixLogger.Severity severity, string module, string failedConditionMessage, int? code = null)
        {
            if (!condition)
            {
                (FailedConditionHandler ?? DefaultFailedConditionHandler)(severity, module, failedConditionMessage, code);
            }

            return condition;
        }

        // some useful helpers to directly reports debug codes

        public static void ReportWarning(string module, string message, int? code = null)
        {
            (FailedConditionHandler ?? DefaultFailedConditionHandler)(GalterixLogger.Severity.Warning, module, message, code);
        }

        public static void ReportError(string module, string message, int? code = null)
        {
            (FailedConditionHandler ?? DefaultFailedConditionHandler)(GalterixLogger.Severity.Error, module, message, code);
        }

        /// <summary>
        /// With the default handler, this call always ends in an exception.
        /// </summary>
        public static void ReportFatal(string module, string message, int? code = null)
        {
            (FailedConditionHandler ?? DefaultFailedConditionHandler)(GalterixLogger.Severity.Fatal, module, message, code);
        }
    }
}
