using System;
using System.Text;
using NLog;
using NLog.Fluent;
using evsaRio.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;

namespace evsaRio
{
    /// <summary>
    /// Logs each message twice: once through NLog with the shared properties, once as a database
    /// row tied to ConnectId. ConnectId must be set before any database write, or the getter
    /// throws.
    /// </summary>
    public class ConnectLogger : Logger, IConnectLogger, ILogger
    {
        private readonly IConnectDbLogManager _сonnectDbLogManager;

        /// <summary>
        /// The database log manager is the only sink for database rows; every AddToDbLog call goes
        /// through it.
        /// </summary>
        public ConnectLogger(IConnectDbLogManager сonnectDbLogManager)
        {
            _сonnectDbLogManager = сonnectDbLogManager;
        }

        /// <summary> Current Connect Id, inside the scope </summary>
        public Guid ConnectId
        {
            get
            {
                // Reading before a value is set throws ArgumentException. Any database write made
                // before ConnectId is assigned therefore fails, after the NLog write has already
                // happened.
                if (LoggerPropertiesDictionary.ContainsKey("connect"))
                    return (Guid)LoggerPropertiesDictionary["connect"];
                else
                    throw new ArgumentException("Add ConnectId to logger.");
            }
            set
            {
                // The first value wins: later assignments are silently ignored, so one instance
                // cannot be moved to another connection.
                if (!LoggerPropertiesDictionary.ContainsKey("connect"))
                    LoggerPropertiesDictionary.Add("connect", value);
            } 
        }

        /// <summary>
        /// Current Logger Name
        /// </summary>
        public string Name
        {
            get { return NLogger.Name; }
            // NLogger only accepts its first value, so renaming after the first assignment leaves
            // the original NLog logger in place while Name still reports it.
            set { NLogger = LogManager.GetLogger(value); }
        }

        
        /// <summary>
        /// Wrapper to add linked item guid
        /// </summary>
        /// <param name="loggerAction">Action which uses 'NLogger' with added property</param>
        /// <param name="linkedItemGuid"></param>
        private void WrapWithAddingLinkeItem(Guid linkedItemGuid, Action loggerAction)
        {
            // Dictionary.Add throws if "linkedItem" is already present. If loggerAction throws,
            // the key is never removed and every later linked-item call on this instance fails.
            LoggerPropertiesDictionary.Add("linkedItem", linkedItemGuid);
            loggerAction.Invoke();
            LoggerPropertiesDictionary.Remove("linkedItem");
        }

        /// <summary>
        /// Add To DB Log
        /// </summary>
        public void AddToDbLog(int logLevel, Guid? linkedItemGuid, string messageTemplate, params object[] args)
        {
            // string.Format throws FormatException when the template refers to more arguments than
            // were given, e.g. "{1}" with one argument.
            AddToDbLog(logLevel, linkedItemGuid, string.Format(messageTemplate, args));
        }
        public void AddToDbLog(int logLevel, Guid? linkedItemGuid, string message)
        {
            AddToDbLogDetailed(logLevel, linkedItemGuid, message, string.Empty);
        }

        public void AddToDbLogDetailed(int logLevel, Guid? linkedItemGuid, string details, string messageTemplate, params object[] args)
        {
            // The details argument comes before the template here but after the message in the
            // four-argument overload, so the two cannot be swapped.
            AddToDbLogDetailed(logLevel, linkedItemGuid, string.Format(messageTemplate, args), details);
        }
        public void AddToDbLogDetailed(int logLevel, Guid? linkedItemGuid, string message, string details)
        {
            // Every row gets a fresh Id and the local time with offset. ConnectId is read here, so
            // this throws when no connection id was set.
            _сonnectDbLogManager.Add(new ZALNETIA.Common.Domain.Connector.ConnectDbLog()
            {
                Id = Guid.NewGuid(),
                ConnectId = ConnectId,
                LinkedItemId = linkedItemGuid,
                LogLevel = logLevel,
                DateCreated = DateTimeOffset.Now,
                Message = message,
                Details = details
            });
        }


        #region IConnectLogger Implementation

        /// <summary>
        /// Log a message at the Trace level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="message"> message to be logged.</param>
        public void Trace(Guid linkedItemGuid, string message)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Trace().Message(message).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Trace.Ordinal, linkedItemGuid, message);
        }
        /// <summary>
        /// Log a message at the Trace level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Trace(Guid linkedItemGuid, string messageTemplate, params object[] args)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Trace().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Trace.Ordinal, linkedItemGuid, messageTemplate, args);
        }
        /// <summary>
        /// Log a message at the Debug level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="message"> message to be logged.</param>
        public void Debug(Guid linkedItemGuid, string message)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Debug().Message(message).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Debug.Ordinal, linkedItemGuid, message);
        }
        /// <summary>
        /// Log a message at the Debug level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Debug(Guid linkedItemGuid, string messageTemplate, params object[] args)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Debug().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Debug.Ordinal, linkedItemGuid, messageTemplate, args);
        }
        /// <summary>
        /// Log a message at the Info level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="message"> message to be logged.</param>
        public void Info(Guid linkedItemGuid, string message)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Info().Message(message).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Info.Ordinal, linkedItemGuid, message);
        }
        /// <summary>
        /// Log a message at the Info level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Info(Guid linkedItemGuid, string messageTemplate, params object[] args)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Info().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Info.Ordinal, linkedItemGuid, messageTemplate, args);
        }
        /// <summary>
        /// Log a message at the Warning level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="message"> message to be logged.</param>
        public void Warn(Guid linkedItemGuid, string message)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Warn().Message(message).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Warn.Ordinal, linkedItemGuid, message);
        }
        /// <summary>
        /// Log a message at the Warning level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Warn(Guid linkedItemGuid, string messageTemplate, params object[] args)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Warn().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Warn.Ordinal, linkedItemGuid, messageTemplate, args);
        }
        /// <summary>
        /// Log a message at the Error level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="message"> message to be logged.</param>
        public void Error(Guid linkedItemGuid, string message)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Error().Message(message).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Error.Ordinal, linkedItemGuid, message);
        }
        /// <summary>
        /// Log a message at the Error level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Error(Guid linkedItemGuid, string messageTemplate, params object[] args)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Error().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Error.Ordinal, linkedItemGuid, messageTemplate, args);
        }
        /// <summary>
        /// Log a exception at the Error level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="exception"> exception to be logged.</param>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Error(Guid linkedItemGuid, Exception exception, string messageTemplate, params object[] args)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Error().Exception(exception).Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            string exceptionDetails = GetExceptionDetails(exception);
            // The DB row's message is the formatted template and Details holds the exception text;
            // NLog formats the same template separately, so the two outputs can differ in
            // formatting.
            AddToDbLogDetailed(LogLevel.Error.Ordinal, linkedItemGuid, exceptionDetails, messageTemplate, args);
        }
        /// <summary>
        /// Log a message at the Fatal level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="message"> message to be logged.</param>
        public void Fatal(Guid linkedItemGuid, string message)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Fatal().Message(message).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Fatal.Ordinal, linkedItemGuid, message);
        }
        /// <summary>
        /// Log a message at the Fatal level.
        /// </summary>
        /// <param name="linkedItemGuid">Linked item guid</param>
        /// <param name="messageTemplate"> message to be logged.</param>
        /// <param name="args"> argument list, used by <paramref name="messageTemplate"/></param>
        public void Fatal(Guid linkedItemGuid, string messageTemplate, params object[] args)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Fatal().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            AddToDbLog(LogLevel.Fatal.Ordinal, linkedItemGuid, messageTemplate, args);
        }
        /// <summary>
        /// Same as the Error overload with an exception, but the row is stored at the Fatal
        /// ordinal.
        /// </summary>
        public void Fatal(Guid linkedItemGuid, Exception exception, string messageTemplate, params object[] args)
        {
            // Write to LoggerPropertiesDictionary
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Fatal().Exception(exception).Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            // Write to DB
            string exceptionDetails = GetExceptionDetails(exception);
            // The level is stored as the NLog ordinal, e.g. Trace 0 and Fatal 5.
            AddToDbLogDetailed(LogLevel.Fatal.Ordinal, linkedItemGuid, exceptionDetails, messageTemplate, args);
        }

        #endregion IConnectLogger Implementation

        #region Logger Overrides

        /// <summary>
        /// Called by the base Error and Fatal exception overloads. It stores the row with no linked
        /// item and always at the Error ordinal, even when logLevel is Fatal.
        /// </summary>
        protected override void OnLogException(LogLevel logLevel, Exception exception, string messageTemplate, params object[] args)
        {
            // Write to DB
            string exceptionDetails = GetExceptionDetails(exception);
            // Base Error passes args through without the empty-array substitute, so a null args
            // reaches string.Format here.
            AddToDbLogDetailed(LogLevel.Error.Ordinal, default(Guid?), exceptionDetails, messageTemplate, args);
        }

        /// <summary>
        /// Only the first inner exception is included; deeper ones are dropped. A null exception
        /// throws NullReferenceException.
        /// </summary>
        private static string GetExceptionDetails(Exception exception)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("Exception: '{0}'", exception.Message).AppendLine();
            builder.AppendLine("Stack trace:");
            // StackTrace is null for an exception that was never thrown; AppendLine then writes
            // just a newline.
            builder.AppendLine(exception.StackTrace);

            Exception innerException = exception.InnerException;
            if (innerException != null)
            {
                builder.AppendLine().AppendFormat("InnerException: '{0}'", innerException.Message).AppendLine();
                builder.AppendLine("Stack trace:");
                builder.AppendLine(innerException.StackTrace);
            }

            return builder.ToString();
        }

        #endregion
    }
}
