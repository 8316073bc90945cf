/*
 * Runs the task-reminder batch by building a new SimpleInjector container for each call,
 * initialising it through the job bootstrapper, adding thread-scoped registrations, and resolving
 * the processor inside a thread scope to do the work. Any exception is logged rather than
 * rethrown, and start and stop logging bracket every run, including failed ones.
 */
using System;
using System.Threading;
using BatchJobs.Interfaces;
using Bootstrapper;
using qacServiceManager.Logger;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using BatchJobs.Common.Interfaces;
using BatchJobs.Common;

namespace BatchJobs
{
    public class TaskRemindersJob : NewLogger, ITaskReminders, IJob
    {
        public void TaskReminders(CancellationToken cancellationToken, string appCode, string connectionString,
            string smtpServer, string userName, string password, string emailSendFrom, string emailDevSendTo, string appServerName = "")
        {
            LogStart();

            try
            {
                using (var container = new Container())
                {
                    JobBootstrapper.Init(container, appCode, connectionString);

                    // Registers this job instance as the logger, so the processor's log lines go
                    // through the same logger as LogStart and LogStop.
                    container.Register<qacServiceManager.Logger.Inteface.INLogger>(() => this, new ThreadScopedLifestyle());
                    container.Register<TaskRemindersProcessor>(new ThreadScopedLifestyle());
                    container.Register<IAppNameLoader, AppNameLoader>(new ThreadScopedLifestyle());
                    container.Register<IContextProvider, ContextProvider>(new ThreadScopedLifestyle());

                    // Verify builds every registration up front, so a missing dependency fails
                    // here and is logged before any email is sent.
                    container.Verify();

                    // Thread-scoped registrations can only be resolved while a scope is active, so
                    // the processor must be resolved inside this block.
                    using (ThreadScopedLifestyle.BeginScope(container))
                    {
                        container.GetInstance<TaskRemindersProcessor>().TaskReminders(cancellationToken, appCode,
                            connectionString, smtpServer, userName, password, emailSendFrom, emailDevSendTo, appServerName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                LogStop();
            }
        }
    }
}
