/*
 * Runs the escalation-rules job on a SimpleInjector container built for each call.
 * JobBootstrapper.Init supplies the shared registrations, and this method adds the executor and
 * its collaborators, replaces the ILinkGenerator with one bound to appServerName, verifies the
 * graph and resolves EscalationRulesExecutor inside a thread scope. The SMTP timeout string is
 * turned into milliseconds before being passed on, and every exception is logged rather than
 * rethrown.
 */
using BatchJobs.Common;
using BatchJobs.Common.Interfaces;
using BatchJobs.EscalationRulesExecutor;
using BatchJobs.Interfaces;
using Bootstrapper;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Threading;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace BatchJobs
{
    public class EscalationRulesExecutorJob : NewLogger, IEscalationRulesExecutor
    {
        #region IEscalationRulesExecutor implementation

        public void RunEscalationRulesExecutor(CancellationToken cancellationToken, string appCode, string connectionString,
            string smtpServer, string smtpSendFrom, string smtpSendToOnly, string smtpSendEmails,
            string smtpUsername, string smtpPassword, string smtpTimeout, string appServerName = "")
        {
            LogStart();
            try
            {
                using (var container = new Container())
                {
                    JobBootstrapper.Init(container, appCode, connectionString);

                    container.Register<IContextProvider, ContextProvider>(new ThreadScopedLifestyle());
                    container.Register<DBManager>(new ThreadScopedLifestyle());
                    container.Register<IEntityModifier, EntityModifier>(new ThreadScopedLifestyle());
                    container.Register<INotifyManager, NotifyManager>(new ThreadScopedLifestyle());
                    container.Register<EscalationRulesExecutor.EscalationRulesExecutor>(new ThreadScopedLifestyle());

                    // Registered as a delegate returning this job, so the executor's components
                    // share the job's own logger.
                    container.Register(() => { return (INLogger)this; }, new ThreadScopedLifestyle());

                    // Overriding is switched on only around the ILinkGenerator registration, so it
                    // replaces any earlier one instead of throwing, and is switched off again so a
                    // later duplicate registration still fails.
                    container.Options.AllowOverridingRegistrations = true;
                    // The factory runs at most once per thread scope, pulling its four
                    // dependencies from the same container and capturing appServerName, which
                    // defaults to an empty string.
                    container.Register<ILinkGenerator>(() => {
                        return new AppServerLinkGenerator(
                            container.GetInstance<IGlobalSettingsProvider>(),
                            container.GetInstance<IConfigProvider>(),
                            container.GetInstance<ILorbevelRequestContext>(),
                            container.GetInstance<ISsoSettingsRepository>(),
                            appServerName);
                    }, new ThreadScopedLifestyle());
                    container.Options.AllowOverridingRegistrations = false;

                    container.Verify();

                    using (ThreadScopedLifestyle.BeginScope(container))
                    {
                        var escalationRulesExecutor = container.GetInstance<EscalationRulesExecutor.EscalationRulesExecutor>();
                        escalationRulesExecutor.RunEscalationRulesExecutor(cancellationToken, appCode, connectionString,
                            smtpServer, smtpSendFrom, smtpSendToOnly, smtpSendEmails, smtpUsername, smtpPassword, GetSmtpTimeout(smtpTimeout));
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

        /// <summary>
        /// Converts a seconds string to milliseconds, falling back to 10 seconds when parsing fails
        /// or the value is zero or negative: "30" gives 30000, while "abc" or "-5" give 10000.
        /// </summary>
        private static int GetSmtpTimeout(string timeoutInSeconds)
        {
            int.TryParse(timeoutInSeconds, out int mSSmtpTimeout);
            return (mSSmtpTimeout > 0 ? mSSmtpTimeout : 10) * 1000;
        }

        #endregion
    }
}
