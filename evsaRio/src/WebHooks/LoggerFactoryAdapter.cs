/*
 * Creates LoggerAdapter instances for ServiceStack, naming each logger by type, by a given name,
 * or by the calling class. Every adapter it returns has threshold Info, so Debug messages are
 * dropped.
 */
using System;
using ZALNETIA.Common.Contracts;
using ServiceStack.Logging;

namespace evsaRio.WebHooks
{
    public class LoggerFactoryAdapter : ILogFactory
    {
        private readonly ILogManager _logManager;
        public LoggerFactoryAdapter(ILogManager logManager) { _logManager = logManager; }

        public ILog GetLogger(Type type) {
            return new LoggerAdapter(_logManager.GetLogger(type.FullName)) {GlobalThreshold=LoggerAdapter.Threshold.Info};
        }

        public ILog GetLogger(string typeName) {
            return new LoggerAdapter(_logManager.GetLogger(typeName)) { GlobalThreshold = LoggerAdapter.Threshold.Info };
        }

        public ILog GetLogger() {
            // Frame 1 is the method that called GetLogger(). The name of its declaring type's
            // reflected type is preferred, then the declaring type's name, then a fixed fallback.
            var frame = new System.Diagnostics.StackFrame(1);
            var className = frame.GetMethod()?.DeclaringType?.ReflectedType?.Name ?? frame.GetMethod()?.DeclaringType?.Name ?? "EvsaRio.WebHooks(stackframe unknown)";
            
            return new LoggerAdapter(_logManager.GetLogger(className)) { GlobalThreshold = LoggerAdapter.Threshold.Info };
        }
    }
}
