/*
 * Creates loggers that wrap NLog loggers. Construction enables NLog logging and sets its global
 * threshold from the configured log level. Loggers are named by a given string, by a type's short
 * name, or by the calling method's declaring type.
 */
using System;
using NLog;
using ZALNETIA.Common.Contracts;
using ILogger = ZALNETIA.Common.Contracts.ILogger;



namespace jalteRen.Manager
{
    public class LorbevelLogManager : ILogManager
    {
        public LorbevelLogManager(IGlobalSettingsProvider globalSettingsProvider)
        {

            NLog.LogManager.EnableLogging();
            // The LogLevels value's name is parsed as an NLog level name, so it has to be one NLog
            // recognises, such as Debug or Info. Unrecognised names make FromString throw.
            NLog.LogManager.GlobalThreshold = NLog.LogLevel.FromString(globalSettingsProvider.LogLevel.ToString());
        }
        public ILogger GetLogger(string loggerName)
        {
            return new LorbevelLogger(NLog.LogManager.GetLogger(loggerName));
        }

        public ILogger GetLogger(Type type)
        {
            return new LorbevelLogger(NLog.LogManager.GetLogger(type.Name));
        }

        public ILogger GetLogger()
        {

            // StackFrame(1) is the method that called GetLogger. When its declaring type cannot be
            // found, the fixed fallback name is used.
            return new LorbevelLogger(NLog.LogManager.GetLogger(new System.Diagnostics.StackFrame(1).GetMethod()?.DeclaringType?.Name ?? "ServiceStack(stackframe unknown)"));
        }

        public ILogger GetLoggerForSlowQueries(int projectId, int userId)
        {
            throw new NotImplementedException();
        }
    }
}
