/*
 * Creates loggers in two ways. Plain loggers wrap an NLog logger looked up by a given name, a
 * type's short name, or the caller's declaring type. Connection loggers come from the scope
 * provider.
 */
using System;
using System.Diagnostics;
using NLog;
using evsaRio.Contracts;
using ZALNETIA.Common.Contracts;

namespace evsaRio
{
    public class NewConnectorLogManager : IConnectLogManager, ILogManager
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
            // Frame 1 is the method that called GetLogger, so the logger is named after that
            // caller's declaring type.
            return new Logger(LogManager.GetLogger(new StackFrame(1)?.GetMethod()?.DeclaringType?.Name));
        }

        public IConnectLogger GetConnectLogger(string name, Guid connectId)
        {
            IConnectLogger connectLogger = _scopeSupportProvider.GetInstance<IConnectLogger>();
            // ConnectLogger only accepts the first name and connect id it is given, so an instance
            // that already has them keeps its earlier values.
            connectLogger.Name = name;
            connectLogger.ConnectId = connectId;

            return connectLogger;
        }
        public IConnectLogger GetConnectLogger()
        {
            // No name or id is set here, and ConnectLogger's ConnectId getter throws until one is
            // added.
            return _scopeSupportProvider.GetInstance<IConnectLogger>();
        }
    }
}
