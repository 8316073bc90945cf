/*
 * Creates a LoggerAdapter for each logger that ServiceStack requests. Each adapter wraps the named
 * logger from ILogManager, the shared IDbLogManager and a new DebugLogger with the same name. The
 * threshold is copied from the settings' LogLevel when the adapter is created, so an adapter keeps
 * the level it got at creation.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.Logging;
using ServiceStack.Logging.Support.Logging;

namespace ralbeRio.Host
{
    // Adapter between custom logger and ServiceStack's logger
    public class LoggerFactoryAdapter : ILogFactory
    {
        private readonly ILogManager _logManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IDbLogManager _dbLogManager;

        public LoggerFactoryAdapter(ILogManager logManager, IGlobalSettingsProvider globalSettingsProvider, IDbLogManager dbLogManager)
        {
            _logManager = logManager;
            _globalSettingsProvider = globalSettingsProvider;
            _dbLogManager = dbLogManager;
        }

        public ILog GetLogger(Type type)
        {
            return new LoggerAdapter(_logManager.GetLogger(type.Name), _dbLogManager, new DebugLogger(type.Name)) {GlobalThreshold = _globalSettingsProvider.LogLevel};
        }

        public ILog GetLogger(string typeName)
        {
            return new LoggerAdapter(_logManager.GetLogger(typeName), _dbLogManager, new DebugLogger(typeName)) { GlobalThreshold = _globalSettingsProvider.LogLevel };
        }

        public ILog GetLogger()
        {
            // Frame 1 is the method that called GetLogger. For a nested type, ReflectedType gives
            // the enclosing type's name. For a top-level type it is null, so the declaring type's
            // own name is used, with a placeholder when neither can be found.
            var stackFrame = new System.Diagnostics.StackFrame(1);
            var name = stackFrame.GetMethod()?.DeclaringType?.ReflectedType?.Name ??
                       stackFrame.GetMethod()?.DeclaringType?.Name ?? "ServiceStack(stackframe unknown)";
            return new LoggerAdapter(_logManager.GetLogger(name), _dbLogManager, new DebugLogger(name)) { GlobalThreshold = _globalSettingsProvider.LogLevel };
        }
    }
}
