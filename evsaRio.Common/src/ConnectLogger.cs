/*
 * ConnectLogger sends each message both to NLog and to a database log record of type ConnectDbLog
 * for one connect run, and a record at Error or Fatal level also triggers a notification to
 * administrators. The level methods that take a linked item id first write the NLog event with a
 * temporary "linkedItem" property and then build and store the database record. Name and ConnectId
 * must both be set before any logging, because the NLog logger and the "connect" property are read
 * on every call and throw if missing. Both setters keep only the first value assigned. Exception
 * calls made through the base Logger overloads reach the database through the OnLogException
 * override.
 */
using System;
using System.Text;
using NLog;
using NLog.Fluent;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;

namespace evsaRio.Common
{
    public class ConnectLogger : Logger, IConnectLogger
    {
        private readonly IConnectDbLogManager _connectDbLogManager;
        private readonly IEventNotificationSender _eventNotificationSender;

        /// <summary>
        /// Uses the protected base constructor, which leaves the NLog logger unset, so Name has to
        /// be assigned before the first log call.
        /// </summary>
        public ConnectLogger(IConnectDbLogManager connectDbLogManager, IEventNotificationSender eventNotificationSender)
        {
            _connectDbLogManager = connectDbLogManager;
            _eventNotificationSender = eventNotificationSender;
        }

        public Guid ConnectId
        {
            get
            {
                // The id lives in the shared property dictionary, so NLog events from this logger
                // and from base-class calls carry it as the "connect" property.
                if (LoggerPropertiesDictionary.ContainsKey("connect"))
                {
                    return (Guid)LoggerPropertiesDictionary["connect"];
                }
                throw new ArgumentException("Add ConnectId to logger.");
            }
            set
            {
                // Only the first assignment is kept, and later values are silently ignored, so one
                // instance stays tied to a single connect id.
                if (!LoggerPropertiesDictionary.ContainsKey("connect"))
                {
                    LoggerPropertiesDictionary.Add("connect", value);
                }
            }
        }

        public string Name
        {
            get { return NLogger.Name; }
            // The base NLogger setter only assigns while no logger is set, so renaming after the
            // first assignment keeps the original NLog logger.
            set { NLogger = LogManager.GetLogger(value); }
        }

        /// <summary>
        /// Puts the linked item id into the shared dictionary only while one NLog event is written.
        /// The NLog event carries it, and later events from the base overloads do not. A null id is
        /// stored as a null property value.
        /// </summary>
        private void WrapWithAddingLinkeItem(Guid? linkedItemGuid, Action loggerAction)
        {
            LoggerPropertiesDictionary.Add("linkedItem", linkedItemGuid);
            loggerAction();
            LoggerPropertiesDictionary.Remove("linkedItem");
        }

        public void AddToDbLog(int logLevel, Guid? linkedItemGuid, string messageTemplate, params object[] args)
        {
            // Formats with string.Format before storing. For example, "Item {0} failed" with args
            // ["A1"] is stored as "Item A1 failed". A placeholder without a matching argument
            // makes string.Format throw.
            AddToDbLog(logLevel, linkedItemGuid, string.Format(messageTemplate, args));
        }

        public void AddToDbLog(int logLevel, Guid? linkedItemGuid, string message)
        {
            // A plain message gets empty details. Only the exception overloads fill Details with
            // message and stack-trace text.
            AddToDbLogDetailed(logLevel, linkedItemGuid, message, string.Empty);
        }

        public void AddToDbLogDetailed(int logLevel, Guid? linkedItemGuid, string details, string messageTemplate, params object[] args)
        {
            // Note the parameter order: details come before the template here, but after the
            // formatted message in the overload it forwards to.
            AddToDbLogDetailed(logLevel, linkedItemGuid, string.Format(messageTemplate, args), details);
        }

        public void AddToDbLogDetailed(int logLevel, Guid? linkedItemGuid, string message, string details)
        {
            // Reading ConnectId throws ArgumentException when it was never set, so no record is
            // stored and no notification is sent in that case.
            var connectDbLog = new ConnectDbLog
            {
                Id = Guid.NewGuid(),
                ConnectId = ConnectId,
                LinkedItemId = linkedItemGuid,
                LogLevel = logLevel,
                DateCreated = DateTimeOffset.Now,
                Message = message,
                Details = details
            };
            _connectDbLogManager.Add(connectDbLog);

            // Compares NLog ordinals. Error is 4 and Fatal is 5, so a Warn record with ordinal 3
            // is stored without a notification. The notification is sent only after the record has
            // been passed to the manager.
            if (logLevel == LogLevel.Error.Ordinal || logLevel == LogLevel.Fatal.Ordinal)
            {
                _eventNotificationSender.SendSynchronizationErrorNotificationToAdministrators(connectDbLog);
            }
        }

        public void Trace(Guid? linkedItemGuid, string message)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Trace().Message(message).Properties(LoggerPropertiesDictionary).Write());
            // The single-string overloads never go through string.Format, so braces in the message
            // are stored literally.
            AddToDbLog(LogLevel.Trace.Ordinal, linkedItemGuid, message);
        }

        public void Trace(Guid? linkedItemGuid, string messageTemplate, params object[] args)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Trace().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            AddToDbLog(LogLevel.Trace.Ordinal, linkedItemGuid, messageTemplate, args);
        }

        public void Debug(Guid? linkedItemGuid, string message)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Debug().Message(message).Properties(LoggerPropertiesDictionary).Write());
            AddToDbLog(LogLevel.Debug.Ordinal, linkedItemGuid, message);
        }

        public void Debug(Guid? linkedItemGuid, string messageTemplate, params object[] args)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Debug().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            AddToDbLog(LogLevel.Debug.Ordinal, linkedItemGuid, messageTemplate, args);
        }

        public void Info(Guid? linkedItemGuid, string message)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Info().Message(message).Properties(LoggerPropertiesDictionary).Write());
            AddToDbLog(LogLevel.Info.Ordinal, linkedItemGuid, message);
        }

        public void Info(Guid? linkedItemGuid, string messageTemplate, params object[] args)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Info().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            AddToDbLog(LogLevel.Info.Ordinal, linkedItemGuid, messageTemplate, args);
        }

        public void Warn(Guid? linkedItemGuid, string message)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Warn().Message(message).Properties(LoggerPropertiesDictionary).Write());
            AddToDbLog(LogLevel.Warn.Ordinal, linkedItemGuid, message);
        }

        public void Warn(Guid? linkedItemGuid, string messageTemplate, params object[] args)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Warn().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            AddToDbLog(LogLevel.Warn.Ordinal, linkedItemGuid, messageTemplate, args);
        }

        public void Error(Guid? linkedItemGuid, string message)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Error().Message(message).Properties(LoggerPropertiesDictionary).Write());
            AddToDbLog(LogLevel.Error.Ordinal, linkedItemGuid, message);
        }

        public void Error(Guid? linkedItemGuid, string messageTemplate, params object[] args)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Error().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            AddToDbLog(LogLevel.Error.Ordinal, linkedItemGuid, messageTemplate, args);
        }

        public void Error(Guid? linkedItemGuid, Exception exception, string messageTemplate, params object[] args)
        {
            // The NLog event gets the exception object, while the database record gets the text
            // from GetExceptionDetails as Details and the formatted template as Message.
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Error().Exception(exception).Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());

            var exceptionDetails = GetExceptionDetails(exception);
            AddToDbLogDetailed(LogLevel.Error.Ordinal, linkedItemGuid, exceptionDetails, messageTemplate, args);
        }

        public void Fatal(Guid? linkedItemGuid, string message)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Fatal().Message(message).Properties(LoggerPropertiesDictionary).Write());
            AddToDbLog(LogLevel.Fatal.Ordinal, linkedItemGuid, message);
        }

        public void Fatal(Guid? linkedItemGuid, string messageTemplate, params object[] args)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Fatal().Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());
            AddToDbLog(LogLevel.Fatal.Ordinal, linkedItemGuid, messageTemplate, args);
        }

        public void Fatal(Guid? linkedItemGuid, Exception exception, string messageTemplate, params object[] args)
        {
            WrapWithAddingLinkeItem(linkedItemGuid, () => NLogger.Fatal().Exception(exception).Message(messageTemplate, args).Properties(LoggerPropertiesDictionary).Write());

            var exceptionDetails = GetExceptionDetails(exception);
            AddToDbLogDetailed(LogLevel.Fatal.Ordinal, linkedItemGuid, exceptionDetails, messageTemplate, args);
        }

        /// <summary>
        /// Without this override, the base exception overloads would only write to NLog. The record
        /// is stored at the Error ordinal with no linked item, which also sends the administrator
        /// notification.
        /// </summary>
        protected override void OnLogException(LogLevel logLevel, Exception exception, string messageTemplate, params object[] args)
        {
            var exceptionDetails = GetExceptionDetails(exception);

            AddToDbLogDetailed(LogLevel.Error.Ordinal, null, exceptionDetails, messageTemplate, args);
        }

        /// <summary>
        /// Writes the exception's message and stack trace, then does the same for the direct
        /// InnerException only. Deeper nested exceptions are not included. A null exception makes
        /// the Message access throw.
        /// </summary>
        private static string GetExceptionDetails(Exception exception)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("Exception: '{0}'", exception.Message).AppendLine();
            sb.AppendLine("Stack trace:");
            // StackTrace is null for an exception that was never thrown, and in that case
            // AppendLine(null) adds just an empty line.
            sb.AppendLine(exception.StackTrace);

            var innerEx = exception.InnerException;
            if (innerEx != null)
            {
                sb.AppendLine().AppendFormat("InnerException: '{0}'", innerEx.Message).AppendLine();
                sb.AppendLine("Stack trace:");
                sb.AppendLine(innerEx.StackTrace);
            }

            return sb.ToString();
        }
    }
}
