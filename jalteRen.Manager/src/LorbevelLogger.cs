/*
 * Adapts a single NLog Logger to the application's ILogger interface by forwarding each call
 * unchanged to the NLog method of the same level. Format overloads pass the template and arguments
 * straight through, so formatting follows NLog's rules. Level filtering happens inside NLog,
 * including the global threshold that LorbevelLogManager sets.
 */
using NLog;
using ZALNETIA.Common.Contracts;
using System;
using ILogger = ZALNETIA.Common.Contracts.ILogger;

namespace jalteRen.Manager
{
    public class LorbevelLogger : ILogger
    {
        /// <summary>
        /// Set once by the constructor, and every method forwards to it.
        /// </summary>
        private readonly Logger _nLogger;

        public LorbevelLogger(Logger nLogger)
        {
            _nLogger = nLogger;
        }

        public void Trace(string message)
        {
            _nLogger.Trace(message);
        }

        /// <summary>
        /// NLog fills placeholders such as {0} from args, so ("Found {0} users", 3) logs "Found 3
        /// users".
        /// </summary>
        public void Trace(string format, params object[] args)
        {
            _nLogger.Trace(format, args);
        }

        public void Debug(string message)
        {
            _nLogger.Debug(message);
        }

        public void Debug(string format, params object[] args)
        {
            _nLogger.Debug(format, args);
        }

        public void Info(string message)
        {
            _nLogger.Info(message);
        }

        public void Info(string format, params object[] args)
        {
            _nLogger.Info(format, args);
        }

        public void Warn(string message)
        {
            _nLogger.Warn(message);
        }

        public void Warn(string format, params object[] args)
        {
            _nLogger.Warn(format, args);
        }

        public void Error(string message)
        {
            _nLogger.Error(message);
        }

        public void Error(string format, params object[] args)
        {
            _nLogger.Error(format, args);
        }

        /// <summary>
        /// The exception is passed to NLog as a separate object instead of being formatted into the
        /// message text.
        /// </summary>
        public void Error(System.Exception exception, string messageTemplate, params object[] args)
        {
            _nLogger.Error(exception, messageTemplate, args);
        }

        public void Fatal(string message)
        {
            _nLogger.Fatal(message);
        }

        public void Fatal(string format, params object[] args)
        {
            _nLogger.Fatal(format, args);
        }

        public void Fatal(System.Exception exception, string messageTemplate, params object[] args)
        {
            _nLogger.Fatal(exception, messageTemplate, args);
        }
    }
}
