/*
 * Logger wraps an NLog logger and attaches a shared property dictionary to every event it writes.
 * Each level method writes through NLog's fluent builder and then calls an empty virtual hook,
 * OnLogMessage or OnLogException. Subclasses override these hooks to send the same message
 * elsewhere. The NLog logger is either passed to the public constructor or set once through
 * NLogger by a subclass built with the protected constructor.
 */
using System;
using System.Collections.Generic;
using NLog;
using NLog.Fluent;
using ZALNETIA.Common.Contracts;
using ILogger = ZALNETIA.Common.Contracts.ILogger;

namespace evsaRio.Common
{
    public class Logger : ILogger
    {
        /// <summary>
        /// Holds the NLog target. It is null only for instances built with the protected
        /// constructor until NLogger is assigned.
        /// </summary>
        private NLog.Logger _logger;

        public Logger(NLog.Logger logger)
        {
            _logger = logger;
            LoggerPropertiesDictionary = new Dictionary<string, object>();
        }

        /// <summary>
        /// Leaves the NLog logger unset so that a subclass can choose it later, for example from a
        /// name assigned after construction.
        /// </summary>
        protected Logger()
        {
            LoggerPropertiesDictionary = new Dictionary<string, object>();
        }

        /// <summary>
        /// The dictionary is shared by every call on this instance, so an entry added here appears
        /// on every later event until it is removed.
        /// </summary>
        protected Dictionary<string, object> LoggerPropertiesDictionary { get; private set; }

        protected NLog.Logger NLogger
        {
            get
            {
                // Any level method called before a logger is set throws ArgumentException at this
                // point, before anything is written.
                if (_logger == null)
                {
                    throw new ArgumentException("Set logger first.");
                }
                return _logger;
            }
            set
            {
                // Set-once: after the first non-null value, further assignments are ignored.
                if (_logger == null)
                {
                    _logger = value;
                }
            }
        }

        public void Trace(string message)
        {
            NLogger.Trace().Message(message).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Trace, message);
        }

        public void Trace(string messageTemplate, params object[] args)
        {
            NLogger.Trace().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Trace, messageTemplate, args);
        }

        public void Debug(string message)
        {
            NLogger.Debug().Message(message).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Debug, message);
        }

        public void Debug(string messageTemplate, params object[] args)
        {
            NLogger.Debug().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Debug, messageTemplate, args);
        }

        public void Info(string message)
        {
            NLogger.Info().Message(message).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Info, message);
        }

        public void Info(string messageTemplate, params object[] args)
        {
            NLogger.Info().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Info, messageTemplate, args);
        }

        public void Warn(string message)
        {
            NLogger.Warn().Message(message).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Warn, message);
        }

        public void Warn(string messageTemplate, params object[] args)
        {
            NLogger.Warn().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Warn, messageTemplate, args);
        }

        public void Error(string message)
        {
            NLogger.Error().Message(message).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Error, message);
        }

        public void Error(string messageTemplate, params object[] args)
        {
            NLogger.Error().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Error, messageTemplate, args);
        }

        public void Error(Exception exception, string messageTemplate, params object[] args)
        {
            // Replaces a null args array with an empty one for the NLog message only.
            // OnLogException still receives the original args, which may be null.
            var arguments = args ?? new object[]{};
            NLogger.Error().Exception(exception).Message(messageTemplate, arguments).Properties(LoggerPropertiesDictionary).Write();
            OnLogException(LogLevel.Error, exception, messageTemplate, args);
        }

        public void Fatal(string message)
        {
            NLogger.Fatal().Message(message).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Fatal, message);
        }

        public void Fatal(string messageTemplate, params object[] args)
        {
            NLogger.Fatal().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            OnLogMessage(LogLevel.Fatal, messageTemplate, args);
        }

        public void Fatal(Exception exception, string messageTemplate, params object[] args)
        {
            NLogger.Fatal().Exception(exception).Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            OnLogException(LogLevel.Fatal, exception, messageTemplate, args);
        }

        /// <summary>
        /// These hooks are empty by default, so a plain Logger writes only to NLog.
        /// </summary>
        protected virtual void OnLogMessage(LogLevel logLevel, string message)
        {
        }

        protected virtual void OnLogMessage(LogLevel logLevel, string messageTemplate, params object[] args)
        {
        }

        protected virtual void OnLogException(LogLevel logLevel, Exception exception, string messageTemplate, params object[] args)
        {
        }
    }
}
