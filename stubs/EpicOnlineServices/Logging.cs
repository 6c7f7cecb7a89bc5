// Stand-in for the Epic Online Services logging interface (namespace Epic.OnlineServices.Logging): it
// accepts the level and the callback; the stand-in has nothing of its own to log.
using System;

namespace Epic.OnlineServices.Logging
{
    public enum LogCategory { AllCategories }

    public enum LogLevel { Off, Fatal, Error, Warning, Info, Verbose, VeryVerbose }

    public class LogMessage
    {
        public string Category { get; set; }
        public string Message { get; set; }
        public LogLevel Level { get; set; }
    }

    public static class LoggingInterface
    {
        public static Result SetLogLevel(LogCategory logCategory, LogLevel logLevel)
        {
            return Result.Success;
        }

        public static Result SetCallback(Action<LogMessage> callback)
        {
            return Result.Success;
        }
    }
}
