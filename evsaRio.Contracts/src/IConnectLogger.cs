/*
 * Extends ILogger with connect-scoped logging. Each level from Trace to Fatal takes an optional
 * linked item guid and has a plain-message overload and a template-with-args overload. Error and
 * Fatal also accept an exception. A separate family writes to a database log by integer log level,
 * and its detailed variants carry an extra details string.
 */
using System;
using ZALNETIA.Common.Contracts;

namespace evsaRio.Contracts
{
    public interface IConnectLogger : ILogger
    {
        /// <summary>
        /// Both properties are settable, so callers can assign them after obtaining a logger.
        /// </summary>
        Guid ConnectId { get; set; }
        string Name { get; set; }

        /// <summary>
        /// linkedItemGuid is nullable, so null is a valid value for entries that are not tied to an
        /// item.
        /// </summary>
        void Trace(Guid? linkedItemGuid, string message);
        void Trace(Guid? linkedItemGuid, string messageTemplate, params object[] args);

        void Debug(Guid? linkedItemGuid, string message);
        void Debug(Guid? linkedItemGuid, string messageTemplate, params object[] args);

        void Info(Guid? linkedItemGuid, string message);
        void Info(Guid? linkedItemGuid, string messageTemplate, params object[] args);

        void Warn(Guid? linkedItemGuid, string message);
        void Warn(Guid? linkedItemGuid, string messageTemplate, params object[] args);

        void Error(Guid? linkedItemGuid, string message);
        void Error(Guid? linkedItemGuid, string messageTemplate, params object[] args);
        void Error(Guid? linkedItemGuid, Exception exception, string messageTemplate, params object[] args);

        void Fatal(Guid? linkedItemGuid, string message);
        void Fatal(Guid? linkedItemGuid, string messageTemplate, params object[] args);
        void Fatal(Guid? linkedItemGuid, Exception exception, string messageTemplate, params object[] args);
        /// <summary>
        /// With no extra args, a call binds to the non-params overload that follows rather than to
        /// this one.
        /// </summary>
        void AddToDbLog(int logLevel, Guid? linkedItemGuid, string messageTemplate, params object[] args);
        void AddToDbLog(int logLevel, Guid? linkedItemGuid, string message);
        /// <summary>
        /// The argument order differs between the two detailed overloads. Here details comes before
        /// the template. A four-argument call with no args binds to the next overload instead,
        /// which reads the third string as the message and the fourth as details.
        /// </summary>
        void AddToDbLogDetailed(int logLevel, Guid? linkedItemGuid, string details, string messageTemplate, params object[] args);
        void AddToDbLogDetailed(int logLevel, Guid? linkedItemGuid, string message, string details);
    }
}
