using System;
using System.Collections.Generic;
using NLog;
using NLog.Fluent;
using ZALNETIA.Common.Contracts;

namespace evsaRio
{
    /// <summary>
    /// Wraps one NLog logger and attaches the shared property dictionary to every event. Derived
    /// classes hook in through the virtual On* methods after each write.
    /// </summary>
    public class Logger : ILogger
    {
        private NLog.Logger _logger;

        public Logger(NLog.Logger logger)
        {
            _logger = logger;
            // Both constructors create the dictionary, so derived classes can rely on it being
            // non-null.
            LoggerPropertiesDictionary = new Dictionary<string, object>();
        }
        
        /// <summary>
        /// For derived classes that supply the NLog logger later through NLogger.
        /// </summary>
        protected Logger()
        {
            LoggerPropertiesDictionary = new Dictionary<string, object>();
        }

        /// <summary>
        /// Stores a collection of properties for target that
        /// holds current log information (all events are exposed as ${event-context}).
        /// Note, that message specific properties written plece to logging method.
        /// </summary>
        /// <remarks> Another option is NDLC - nested diagnostic logging context. </remarks>
        protected Dictionary<string, object> LoggerPropertiesDictionary { get; private set; }


        /// <summary>
        /// Write-once: the setter ignores any value once a logger is present. The getter throws
        /// until a logger is set.
        /// </summary>
        protected NLog.Logger NLogger
        {
            get
            {
                if (_logger == null)
                    throw new ArgumentException("Set logger first.");

                return _logger;
            }
            set
            {
                if (_logger == null)
                    _logger = value;
            }
        }

        #region ILogger Implementation

        /// <summary>
        /// Log a message at the Trace level.
        /// </summary>
        /// <param name="message"> message to be logged.</param>
        public void Trace(string message)
        {
            // The same dictionary instance is passed on every write, so properties added by
            // derived classes appear on all later events from this logger.
            NLogger.Trace().Message(message).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Trace, message);
        }
        /// <summary>
        /// Log a message at the Trace level.
        /// </summary>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Trace(string messageTemplate, params object[] args)
        {
            NLogger.Trace().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Trace, messageTemplate, args);
        }
        /// <summary>
        /// Log a message at the Debug level.
        /// </summary>
        /// <param name="message"> message to be logged.</param>
        public void Debug(string message)
        {
            NLogger.Debug().Message(message).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Debug, message);
        }
        /// <summary>
        /// Log a message at the Debug level.
        /// </summary>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Debug(string messageTemplate, params object[] args)
        {
            NLogger.Debug().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Debug, messageTemplate, args);
        }
        /// <summary>
        /// Log a message at the Info level.
        /// </summary>
        /// <param name="message"> message to be logged.</param>
        public void Info(string message)
        {
            NLogger.Info().Message(message).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Info, message);
        }
        /// <summary>
        /// Log a message at the Info level.
        /// </summary>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Info(string messageTemplate, params object[] args)
        {
            NLogger.Info().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Info, messageTemplate, args);
        }
        /// <summary>
        /// Log a message at the Warning level.
        /// </summary>
        /// <param name="message"> message to be logged.</param>
        public void Warn(string message)
        {
            NLogger.Warn().Message(message).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Warn, message);
        }
        /// <summary>
        /// Log a message at the Warning level.
        /// </summary>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Warn(string messageTemplate, params object[] args)
        {
            NLogger.Warn().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Warn, messageTemplate, args);
        }
        /// <summary>
        /// Log a message at the Error level.
        /// </summary>
        /// <param name="message"> message to be logged.</param>
        public void Error(string message)
        {
            NLogger.Error().Message(message).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Error, message);
        }
        /// <summary>
        /// Log a message at the Error level.
        /// </summary>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Error(string messageTemplate, params object[] args)
        {
            NLogger.Error().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Error, messageTemplate, args);
        }
        /// <summary>
        /// Log a exception at the Error level.
        /// </summary>
        /// <param name="exception"> exception to be logged.</param>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Error(Exception exception, string messageTemplate, params object[] args)
        {
            // Only this overload replaces null args with an empty array before handing them to
            // NLog.
            var messageArgs = args ?? new object[0];
            NLogger.Error().Exception(exception).Message(messageTemplate, messageArgs).Properties(LoggerPropertiesDictionary).Write();

            // The original args, possibly null, are passed on, not messageArgs.
            OnLogException(LogLevel.Error, exception, messageTemplate, args);
        }
        /// <summary>
        /// Log a message at the Fatal level.
        /// </summary>
        /// <param name="message"> message to be logged.</param>
        public void Fatal(string message)
        {
            NLogger.Fatal().Message(message).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Fatal, message);
        }
        /// <summary>
        /// Log a message at the Fatal level.
        /// </summary>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Fatal(string messageTemplate, params object[] args)
        {
            NLogger.Fatal().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();
            // Заглушка для возможности перехвата и переопределения производными классами
            OnLogMessage(LogLevel.Fatal, messageTemplate, args);
        }
        /// <summary>
        /// Unlike Error, this overload does not guard against a null args array.
        /// </summary>
        public void Fatal(Exception exception, string messageTemplate, params object[] args)
        {
            NLogger.Fatal().Exception(exception).Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write();

            OnLogException(LogLevel.Fatal, exception, messageTemplate, args);
        }

        #endregion

        #region NLogger Overrriders

        /// <summary>
        /// Empty hooks: the base class writes only to NLog. ConnectLogger overrides only
        /// OnLogException, so plain message calls on it never reach the database.
        /// </summary>
        protected virtual void OnLogMessage(LogLevel logLevel, string message) { }
        protected virtual void OnLogMessage(LogLevel logLevel, string messageTemplate, params object[] args) { }
        protected virtual void OnLogException(LogLevel logLevel, Exception exception, string messageTemplate, params object[] args) { }

        #endregion
    }
}
