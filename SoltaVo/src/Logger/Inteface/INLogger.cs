using System;

namespace qacServiceManager.Logger.Inteface
{
    /// <summary>
    /// Log of the service manager, its tools and the batch jobs. A job derives from NewLogger and
    /// registers itself under this interface, so the classes it resolves write to the job's log.
    /// Messages with arguments are composite format strings ({0}, {1}, ...).
    /// </summary>
    public interface INLogger
    {
        void LogStart();
        void LogStop();
        void LogDebug(string message, params object[] args);
        void LogInfo(string message, params object[] args);
        void LogError(string message, params object[] args);
        void LogError(Exception exception);
    }
}
