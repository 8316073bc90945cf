/*
 * Hands out loggers by name. Plain loggers wrap an NLog logger taken from NLog's LogManager, and
 * connect loggers are resolved from the scope support provider and may be given a name and connect
 * id.
 */
using System;
using System.Diagnostics;
using ZALNETIA.Common.Contracts;
using evsaRio.Contracts;
using NLog;
using ILogger = ZALNETIA.Common.Contracts.ILogger;

namespace evsaRio.Common
{
    public class NewConnectorLogManager : IConnectLogManager
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;

        public NewConnectorLogManager(IScopeSupportProvider scopeSupportProvider)
        {
            _scopeSupportProvider = scopeSupportProvider;
        }

        public ILogger GetLogger(string name)
        {
            return new Logger(LogManager.GetLogger(name));
        }

        public ILogger GetLogger(Type type)
        {
            return new Logger(LogManager.GetLogger(type.Name));
        }

        public ILogger GetLogger()
        {
            // Frame 1 is the method that called GetLogger, and its declaring type's name becomes
            // the logger name. If the method or type cannot be found, the logger is named
            // "unknown".
            return new Logger(LogManager.GetLogger((new StackFrame(1)).GetMethod()?.DeclaringType?.Name ?? "unknown"));
        }

        public ILogger GetLoggerForSlowQueries(int projectId, int userId)
        {
            throw new NotImplementedException();
        }

        public IConnectLogger GetConnectLogger(string name, Guid connectId)
        {
            // Name and ConnectId are set right after resolving. On ConnectLogger both are
            // set-once, so an instance that was already configured keeps its earlier values.
            IConnectLogger connectLogger = _scopeSupportProvider.GetInstance<IConnectLogger>();
            connectLogger.Name = name;
            connectLogger.ConnectId = connectId;
            return connectLogger;
        }

        public IConnectLogger GetConnectLogger()
        {
            // Returns the instance as resolved. The caller must set Name and ConnectId before
            // logging with a ConnectLogger, or its calls throw.
            return _scopeSupportProvider.GetInstance<IConnectLogger>();
        }
    }

}
