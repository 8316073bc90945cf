/*
 * Implements ServiceStack's ILog by sending each call to as many as three sinks. The per-type
 * DebugLogger receives every call, whatever the threshold. Error and fatal calls are also written
 * to the database through IDbLogManager. The wrapped ILogger receives a call only when
 * GlobalThreshold is not greater than the call's level. GlobalThreshold is assigned after
 * construction by the code that creates the adapter. If database logging fails, the failure is
 * reported through Error itself, with a flag that prevents endless recursion.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Logging.Support.Logging;
using ServiceStack.ServiceClient.Web;
using ServiceStack.ServiceHost;
using ILog = ServiceStack.Logging.ILog;

namespace ralbeRio.Host
{
    // Simple adapter between custom logger and ServiceStack's logger
    public class LoggerAdapter : ILog
    {
        private readonly ILogger _logger;
        private readonly IDbLogManager _dbLogManager;
        /// <summary>
        /// Set only while a database failure is being reported, so that the nested Error call skips
        /// the database.
        /// </summary>
        private bool _dbLogFailed;
        private readonly DebugLogger _debugLogger;

        public LogLevels GlobalThreshold { get; set; }

        public LoggerAdapter(ILogger logger, IDbLogManager dbLogManager, DebugLogger debugLogger)
        {
            _logger = logger;
            _dbLogManager = dbLogManager;
            _debugLogger = debugLogger;
        }

        public void Debug(object message)
        {
            // The debug logger is written before the threshold check, so it receives messages that
            // the wrapped logger suppresses.
            _debugLogger.Debug(message);

            if (GlobalThreshold > LogLevels.Debug)
                return;

            // Passing the message as an argument to "{0}" stops braces inside it from being read
            // as format placeholders.
            _logger.Debug("{0}", message);
        }

        public void DebugFormat(string format, params object[] args)
        {
            _debugLogger.DebugFormat(format, args);

            if (GlobalThreshold > LogLevels.Debug)
                return;

            _logger.Debug(format, args);
        }

        public void Error(object message)
        {
            _debugLogger.Error(message);

            // Database logging comes before the threshold check, so errors reach the database even
            // when the threshold suppresses them for the wrapped logger, and these overloads
            // always use code 500.
            LogToDb("3-Error", 500, message.ToString());

            if (GlobalThreshold > LogLevels.Error)
                return;

            _logger.Error("{0}", message);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            _debugLogger.ErrorFormat(format, args);

            LogToDb("3-Error", 500, string.Format(format, args));

            if (GlobalThreshold > LogLevels.Error)
                return;

            _logger.Error(format, args);
        }

        public void Fatal(object message)
        {
            _debugLogger.Fatal(message);

            LogToDb("4-Fatal", 500, message.ToString());

            if (GlobalThreshold > LogLevels.Fatal)
                return;

            _logger.Fatal("{0}", message);
        }

        public void FatalFormat(string format, params object[] args)
        {
            _debugLogger.FatalFormat(format, args);

            LogToDb("4-Fatal", 500, string.Format(format, args));

            if (GlobalThreshold > LogLevels.Fatal)
                return;

            _logger.Fatal(format, args);
        }

        public void Info(object message)
        {
            _debugLogger.Info(message);

            if (GlobalThreshold > LogLevels.Information)
                return;

            _logger.Info("{0}", message);
        }

        public void InfoFormat(string format, params object[] args)
        {
            _debugLogger.InfoFormat(format, args);

            if (GlobalThreshold > LogLevels.Information)
                return;

            _logger.Info(format, args);
        }

        public void Warn(object message)
        {
            _debugLogger.Warn(message);

            if (GlobalThreshold > LogLevels.Warning)
                return;

            _logger.Warn("{0}", message);
        }

        public void WarnFormat(string format, params object[] args)
        {
            _debugLogger.WarnFormat(format, args);

            if (GlobalThreshold > LogLevels.Warning)
                return;

            _logger.Warn(format, args);
        }

        /// <summary>
        /// This reports false regardless of GlobalThreshold, so any caller that tests it before
        /// logging skips debug output even though Debug would write it.
        /// </summary>
        public bool IsDebugEnabled => false;

        public void Warn(object message, Exception exception)
        {
            _debugLogger.Warn(message, exception);

            if (GlobalThreshold > LogLevels.Warning)
                return;

            _logger.Warn("message:{0}\nException:{1}\n{2}", message, exception.Message, exception.StackTrace);
        }

        public void Info(object message, Exception exception)
        {
            _debugLogger.Info(message, exception);

            if (GlobalThreshold > LogLevels.Information)
                return;

            _logger.Info("message:{0}\nException:{1}\n{2}", message, exception.Message, exception.StackTrace);
        }

        public void Fatal(object message, Exception exception)
        {
            _debugLogger.Fatal(message, exception);

            // The database entry uses the exception's mapped status code and appends the stack
            // trace to the message.
            LogToDb("4-Fatal", exception.ToStatusCode(), $"{message}{Environment.NewLine}{exception.StackTrace}");

            if (GlobalThreshold > LogLevels.Fatal)
                return;

            _logger.Fatal("message:{0}\nException:{1}\n{2}", message, exception.Message, exception.StackTrace);
        }

        public void Error(object message, Exception exception)
        {
            _debugLogger.Error(message, exception);

            // Authentication failures are kept out of the database log but still go to the debug
            // logger and, depending on the threshold, to the wrapped logger.
            if (!(exception is AuthenticationException))
                LogToDb("3-Error", exception.ToStatusCode(),
                    $"{message}{Environment.NewLine}{exception.StackTrace}{Environment.NewLine} {exception.InnerException}");

            if (GlobalThreshold > LogLevels.Error)
                return;

            _logger.Error("message:{0}\nException:{1}\n{2}\n{3}", message, exception.Message, exception.StackTrace,
                exception.InnerException);
        }

        public void Debug(object message, Exception exception)
        {
            _debugLogger.Debug(message, exception);

            if (GlobalThreshold > LogLevels.Debug)
                return;

            _logger.Debug("message:{0}\nException:{1}\n{2}\n{3}", message, exception.Message, exception.StackTrace,
                exception.InnerException);
        }

        /// <summary>
        /// Writes one entry tagged with the source "InternalAPI". It does nothing while a previous
        /// database failure is being reported.
        /// </summary>
        private void LogToDb(string severityCode, int errorNumber, string description)
        {
            if (!_dbLogFailed)
            {
                try
                {
                    _dbLogManager.Add(severityCode, errorNumber, "InternalAPI", description);
                }
                catch (Exception ex)
                {
                    // Error calls LogToDb again, and the flag turns that nested call into a no-op.
                    // Resetting the flag afterwards lets later calls try the database again.
                    _dbLogFailed = true;
                    Error("Logging to DB failed", ex);
                    _dbLogFailed = false;
                }
            }
        }
    }
}
