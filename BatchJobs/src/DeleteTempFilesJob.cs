/*
 * Runs the temp-file cleanup as a job. Each call builds a fresh container in which this job is
 * also the logger, then passes the hour threshold (one by default) to DeleteTempFilesProcessor
 * inside a thread scope. Exceptions are logged and LogStop always runs.
 */
using Bootstrapper;
using BatchJobs.Interfaces;
using BatchJobs;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using System;
using System.Threading;

namespace BatchJobs
{
    public class DeleteTempFilesJob : NewLogger, IDeleteTempFiles, IJob
    {
        public void DeleteTempFiles(CancellationToken cancellationToken, string appCode, string connectionString, int oldestThanInHours = 1)
        {
            LogStart();
            try
            {
                using (var container = new Container())
                {
                    JobBootstrapper.Init(container, appCode, connectionString);
                    container.Register<DeleteTempFilesProcessor>(new ThreadScopedLifestyle());
                    // Registering the job as INLogger lets the processor write to this job's log.
                    container.Register<INLogger>(() => this, new ThreadScopedLifestyle());
                    container.Verify();

                    using (ThreadScopedLifestyle.BeginScope(container))
                    {
                        var deletingTempFilesRunner =
                            container.GetInstance<DeleteTempFilesProcessor>();

                        deletingTempFilesRunner.DeleteTempFiles(appCode, connectionString, oldestThanInHours);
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
