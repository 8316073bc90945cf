/*
 * Implements ILogger with empty bodies at every level from Trace to Fatal, so messages, templates,
 * arguments and exceptions are all dropped without formatting or output. It can fill any place
 * that needs an ILogger where nothing should be logged, and LogManagerStub hands out new instances
 * of it.
 */
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common
{
    public class LoggerStub : ILogger
    {
        public void Trace(string message) { }
        public void Trace(string messageTemplate, params object[] args) { }

        public void Debug(string message) { }
        public void Debug(string messageTemplate, params object[] args) { }

        public void Info(string message) { }
        public void Info(string messageTemplate, params object[] args) { }

        public void Warn(string message) {  }
        public void Warn(string messageTemplate, params object[] args) { }

        public void Error(string message) { }
        public void Error(string messageTemplate, params object[] args) { }
        public void Error(System.Exception exception, string messageTemplate, params object[] args) { }

        public void Fatal(string message) { }
        public void Fatal(string messageTemplate, params object[] args) { }
        public void Fatal(System.Exception exception, string messageTemplate, params object[] args) { } 
    }
}
