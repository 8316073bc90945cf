/*
 * Runs the backup-email job. A fresh SimpleInjector container is built for each call, given
 * JobBootstrapper.Init's registrations plus this job's own, verified, and then used inside a
 * thread scope to resolve EmailBackupsCreator, which receives every argument unchanged. Any
 * exception is logged instead of rethrown, so callers never see a failure.
 */
using BatchJobs.Common;
using BatchJobs.Common.Interfaces;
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
    public class EmailBackupsJob : NewLogger, IEmailBackups
    {
        #region IEmailBackups implementation

        public void EmailBackups(CancellationToken cancellationToken, string appCode, string connectionString, string smtpServer,
            string userName, string password, string emailSendFrom, string emailDevSendTo, string backupEmail)
        {
            LogStart();
            try
            {
                using (var bootstrapper = new Container())
                {
                    JobBootstrapper.Init(bootstrapper, appCode, connectionString);

                    // The delegate hands back this job instance itself, so components resolved
                    // below log through the same logger that LogStart and LogStop use.
                    bootstrapper.Register(() => { return (INLogger)this; }, new ThreadScopedLifestyle());

                    bootstrapper.Register<EmailBackupsCreator>(new ThreadScopedLifestyle());
                    bootstrapper.Register<IAppNameLoader, AppNameLoader>(new ThreadScopedLifestyle());
                    bootstrapper.Register<IContextProvider, ContextProvider>(new ThreadScopedLifestyle());

                    bootstrapper.Verify();

                    // ThreadScoped registrations resolve only inside an active scope on the
                    // current thread, so GetInstance must come after BeginScope.
                    using (ThreadScopedLifestyle.BeginScope(bootstrapper))
                    {
                        var emailBackupsCreator = bootstrapper.GetInstance<EmailBackupsCreator>();
                        emailBackupsCreator.EmailBackups(cancellationToken, appCode, connectionString, smtpServer, userName, password, emailSendFrom, emailDevSendTo, backupEmail);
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
