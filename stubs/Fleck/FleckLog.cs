// Stands in for Fleck's FleckLog and LogLevel: the library's log hook.
using System;

namespace Fleck
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error
    }

    public static class FleckLog
    {
        public static LogLevel Level = LogLevel.Info;

        /// <summary>
        /// Receives every log line of the server; by default lines at or above <see cref="Level"/> go to the console.
        /// </summary>
        public static Action<LogLevel, string, Exception> LogAction = (level, message, ex) =>
        {
            if (level >= Level)
                Console.WriteLine("{0} [{1}] {2} {3}", DateTime.Now, level, message, ex);
        };

        internal static void Debug(string message, Exception ex = null)
        {
            LogAction(LogLevel.Debug, message, ex);
        }

        internal static void Info(string message, Exception ex = null)
        {
            LogAction(LogLevel.Info, message, ex);
        }

        internal static void Warn(string message, Exception ex = null)
        {
            LogAction(LogLevel.Warn, message, ex);
        }

        internal static void Error(string message, Exception ex = null)
        {
            LogAction(LogLevel.Error, message, ex);
        }
    }
}
