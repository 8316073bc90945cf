/*
 * Runs the report-scheduler job. A SimpleInjector container built for each call receives
 * JobBootstrapper.Init's registrations, ReportSchedulerProcessor and the job itself as INLogger;
 * it is verified and then resolves the processor inside a thread scope to run the reports with the
 * SMTP settings passed in. Errors are logged, not rethrown.
 */
using BatchJobs.Interfaces;
using Bootstrapper;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using System;
using System.Threading;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace BatchJobs
{
    public class ReportSchedulerJob : NewLogger, IReportScheduler
    {
        #region IReportScheduler implementation

        public void RunReports(CancellationToken cancellationToken, string appCode, string connectionString,
            string smtpServer, string userName, string password, string emailSendFrom, string emailDevSendTo)
        {
            LogStart();
            try
            {
                using (var bootstrapper = new Container())
                {
                    JobBootstrapper.Init(bootstrapper, appCode, connectionString);

                    // Only the processor and logger are added here, so any other dependency of
                    // ReportSchedulerProcessor must come from JobBootstrapper.Init or be a
                    // concrete type the container can build, or Verify throws.
                    bootstrapper.Register<ReportSchedulerProcessor>(new ThreadScopedLifestyle());

                    bootstrapper.Register(() => { return (INLogger)this; }, new ThreadScopedLifestyle());

                    bootstrapper.Verify();

                    using (ThreadScopedLifestyle.BeginScope(bootstrapper))
                    {
                        var reportSchedulerProcessor = bootstrapper.GetInstance<ReportSchedulerProcessor>();
                        reportSchedulerProcessor.RunReports(cancellationToken, appCode, connectionString,
                            smtpServer, userName, password, emailSendFrom, emailDevSendTo);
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

        #endregion
    }
}
