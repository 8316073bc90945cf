/*
 * Runs the email-batch job. A SimpleInjector container built for each call gets
 * JobBootstrapper.Init's registrations plus the sending services, EmailBatchesSender and the job
 * itself as INLogger; it is verified and then resolves the sender inside a thread scope. The
 * sender receives the SMTP settings and the sendEmailAsFromUser flag, failures are logged and
 * swallowed, and LogStop runs in every case.
 */
using BatchJobs.Common;
using BatchJobs.Common.Interfaces;
using BatchJobs.Interfaces;
using BatchJobs.SendEmailBatches;
using Bootstrapper;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using System;
using System.Threading;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace BatchJobs
{
    public class SendEmailBatchesJob : NewLogger, ISendEmailBatches
    {
        #region ISendEmailBatches implementation

        public void SendEmailBatches(CancellationToken cancellationToken, string appCode, string connectionString, string SMTPServer, string userName, string password, string emailSendFrom, string emailDevSendTo, string conString = "", bool sendEmailAsFromUser = false)
        {
            LogStart();
            try
            {
                using (var bootstrapper = new Container())
                {
                    JobBootstrapper.Init(bootstrapper, appCode, connectionString);

                    // Each collaborator is thread-scoped, so EmailBatchesSender and anything else
                    // resolved in the single scope below share one instance per service.
                    bootstrapper.Register<IAppNameLoader, AppNameLoader>(new ThreadScopedLifestyle());
                    bootstrapper.Register<IServerDateTimeHelper, ServerDateTimeHelper>(new ThreadScopedLifestyle());
                    bootstrapper.Register<IAlertSender, AlertSender>(new ThreadScopedLifestyle());
                    bootstrapper.Register<IScheduledEmailSender, ScheduledEmailSender>(new ThreadScopedLifestyle());
                    bootstrapper.Register<IContextProvider, ContextProvider>(new ThreadScopedLifestyle());

                    bootstrapper.Register<EmailBatchesSender>(new ThreadScopedLifestyle());

                    // Resolving INLogger returns this job, tying component logging to the job's
                    // own start, error and stop entries.
                    bootstrapper.Register(() => { return (INLogger)this; }, new ThreadScopedLifestyle());

                    bootstrapper.Verify();

                    using (ThreadScopedLifestyle.BeginScope(bootstrapper))
                    {
                        var emailBatchesSender = bootstrapper.GetInstance<EmailBatchesSender>();
                        emailBatchesSender.SendEmailBatches(cancellationToken, appCode, connectionString, SMTPServer, userName, password, emailSendFrom, emailDevSendTo, sendEmailAsFromUser);
                    }
                }
            }
            catch (Exception ex)
            {
                // Swallowing the exception keeps it from the caller, so the outcome of a failed
                // run is visible only in the log.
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
