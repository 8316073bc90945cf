/*
 * Runs the daily or weekly summary report as a job. Each call builds a fresh container, resolves
 * the reporter inside a thread scope and runs it. Any exception is logged instead of thrown, and
 * start and stop are always logged.
 */
using Bootstrapper;
using BatchJobs.Interfaces;
using BatchJobs.Common.Interfaces;
using BatchJobs.Common;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository;
using ZALNETIA.Core.Contracts.Business.Email;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using System;
using System.Threading;

namespace BatchJobs
{
    public class DailyWeeklySummaryReportsJob : NewLogger, IDailyWeeklySummaryReports, IJob
    {
        public void RunSummaryReport(CancellationToken cancellationToken,
                                     string appCode, string connectionString,
                                     string smtpServer, string userName, string password,
                                     string emailSendFrom, string emailDevSendTo)
        {
            LogStart();
            try
            {
                using (var container = new Container())
                {
                    JobBootstrapper.Init(container, appCode, connectionString);
                    container.Register<DailyWeeklySummaryReporter>(new ThreadScopedLifestyle());
                    // The job itself is registered as the logger, so the reporter's messages go
                    // through this job's logging.
                    container.Register<INLogger>(() => this, new ThreadScopedLifestyle());
                    container.Register<IAppNameLoader, AppNameLoader>(new ThreadScopedLifestyle());
                    container.Register<IAlertsLoader, AlertsLoader>(new ThreadScopedLifestyle());
                    // Verify builds every registration up front, so a missing dependency fails
                    // here and is logged by the catch below.
                    container.Verify();

                    // Thread-scoped registrations resolve only inside an active scope; the scope
                    // ends before the container is disposed.
                    using (ThreadScopedLifestyle.BeginScope(container))
                    {
                        var summaryRunner =
                            container.GetInstance<DailyWeeklySummaryReporter>();

                        summaryRunner.RunSummaryReport(cancellationToken, appCode, connectionString,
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
    }
}
