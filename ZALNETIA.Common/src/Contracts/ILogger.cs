/*
 * Logging contracts. LogLevels ranks severities, and ILogManager hands out ILogger instances by
 * name, by type, by default, or for slow-query logging tied to a project and a user. ILogger
 * writes messages at each severity, either plain or as a template with arguments, and Error and
 * Fatal also take an exception.
 */
using System;

namespace ZALNETIA.Common.Contracts
{
    /// <summary>
    /// Values count from 0 in declaration order, Debug 0 up to Off 5, so comparing levels by number
    /// relies on this order.
    /// </summary>
    public enum LogLevels
    {
        Debug,
        Info,
        Warn,
        Error,
        Fatal,
        // Above every level: nothing is logged
        Off,
        // Other names for the same levels
        Information = Info,
        Warning = Warn
    }

    public interface ILogManager
    {
        ILogger GetLogger(string name);
        ILogger GetLogger(Type type);
        ILogger GetLogger();

        /// <summary>
        /// Returns a logger for slow database queries, chosen by a project id and a user id.
        /// </summary>
        ILogger GetLoggerForSlowQueries(int projectId, int userId);
    }

    public interface ILogger
    {
        void Trace(string message);
        void Trace(string messageTemplate, params object[] args);

        void Debug(string message);
        void Debug(string messageTemplate, params object[] args);

        void Info(string message);
        void Info(string messageTemplate, params object[] args);

        void Warn(string message);
        void Warn(string messageTemplate, params object[] args);

        void Error(string message);
        void Error(string messageTemplate, params object[] args);
        void Error(Exception exception, string messageTemplate, params object[] args);

        void Fatal(string message);
        void Fatal(string messageTemplate, params object[] args);
        void Fatal(Exception exception, string messageTemplate, params object[] args);
    }
}
