/*
 * Hooks process-wide handlers at construction so that exceptions nobody caught are logged.
 * Exceptions escaping a thread go to Fatal; faulted tasks whose exceptions were never observed go
 * to Error. Both messages name the sender's type.
 */
using System;
using System.Threading.Tasks;
using evsaRio.Contracts;
using ILogger = ZALNETIA.Common.Contracts.ILogger;
using ILogManager = ZALNETIA.Common.Contracts.ILogManager;


namespace evsaRio
{
    public class UnhandledExceptionHandler : IUnhandledExceptionHandler
    {
        private readonly ILogger _logger;

        public UnhandledExceptionHandler(ILogManager logManager)
        {
            _logger = logManager.GetLogger(GetType().Name);

            // The subscription happens in the constructor, so each instance adds another handler,
            // and none is removed.
            AppDomain.CurrentDomain.UnhandledException += (s, e) =>
            {
                if (e.ExceptionObject is Exception ex)
                    _logger.Fatal(ex, $"UnhandledException in {s.GetType().Name}");
                else
                    _logger.Fatal($"UnhandledException in {s.GetType().Name}");
            };
            TaskScheduler.UnobservedTaskException += (s, e) =>
            {
                var ex = e.Exception;
                if (ex != null)
                    _logger.Error(e.Exception, $"UnobservedTaskException in {s.GetType().Name}");
                else
                    _logger.Error($"UnobservedTaskException in {s.GetType().Name}");
                // Marks the exception as handled after logging, so the runtime's unobserved-task
                // policy does not escalate it.
                e.SetObserved();
            };
        }

        private void LogError(string unobservedtaskexception, object sender, Exception ex)
        {
            _logger.Fatal(ex, unobservedtaskexception + " in " + sender.GetType().Name);
        }
    }
}
