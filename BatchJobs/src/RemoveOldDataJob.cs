/*
 * Runs the old-data cleanup as one job. Each run builds its own SimpleInjector container, resolves
 * the three removers inside a thread scope, and passes each the same cut-off in days and the
 * caller's cancellation token. An exception from any step skips the later ones and is logged.
 * LogStop runs even when the run fails.
 */
using System;
using System.Threading;
using BatchJobs.Interfaces;
using BatchJobs.RemoveOldData;
using Bootstrapper;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace BatchJobs
{
    /// <summary>
    /// Removes the db log entries, e-mail batches and daily statistics created the given number of days ago and earlier,
    /// each table in turn. Builds a per-run container that provides the removers and supplies this job as their logger.
    /// </summary>
    public class RemoveOldDataJob : NewLogger, IRemoveOldData, IJob
    {
        public void Start(CancellationToken cancellationToken, string appCode, string connectionString, int olderThanInDays)
        {
            LogStart();
            try
            {
                using (var container = new Container())
                {
                    JobBootstrapper.Init(container, appCode, connectionString);
                    container.Register<OldDbLogsRemover>(new ThreadScopedLifestyle());
                    container.Register<OldEmailBatchesRemover>(new ThreadScopedLifestyle());
                    container.Register<OldStatsDailyRemover>(new ThreadScopedLifestyle());
                    // The lambda returns this job object, so a remover that takes an INLogger
                    // writes through the job's own log.
                    container.Register<INLogger>(() => this, new ThreadScopedLifestyle());
                    // Verify builds every registration once, so a missing dependency throws here,
                    // before any row is removed.
                    container.Verify();

                    // Thread-scoped services can be resolved only while a scope is active on this
                    // thread.
                    using (ThreadScopedLifestyle.BeginScope(container))
                    {
                        LogDebug("The RemoveOldData job has started. AppCode: {0}, OlderThanInDays: {1}, ConnectionString: {2}.",
                                 appCode, olderThanInDays, connectionString.ClearConnectionString());

                        container.GetInstance<OldDbLogsRemover>().RemoveOldData(cancellationToken, olderThanInDays);
                        // Cancellation is checked between tables. A cancelled run still finishes
                        // the current remover, as far as that remover honours the token, and then
                        // skips the rest.
                        if (!cancellationToken.IsCancellationRequested)
                        {
                            container.GetInstance<OldEmailBatchesRemover>().RemoveOldData(cancellationToken, olderThanInDays);
                        }
                        if (!cancellationToken.IsCancellationRequested)
                        {
                            container.GetInstance<OldStatsDailyRemover>().RemoveOldData(cancellationToken, olderThanInDays);
                        }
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
