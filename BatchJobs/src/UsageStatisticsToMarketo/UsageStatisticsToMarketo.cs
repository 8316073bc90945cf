/*
 * Runs the usage-statistics-to-Marketo batch inside a new AppDomain, which is unloaded when the
 * batch returns. Start copies every setting into the domain's data slots. The callback runs in the
 * new domain, reads the settings back, and calls StartInDomain on a fresh instance created there.
 * StartInDomain builds a Simple Injector container from the shared bootstrapper, replaces the
 * connection provider, wires the QAC, Marketo and usage-statistics services with the job's
 * settings, and registers this instance as the logger. It then runs four processing steps in a
 * fixed order and logs any exception without rethrowing it.
 */
using System;
using System.Threading;
using AutoMapper;
using BatchJobs.UsageStatisticsToMarketo.Implementations;
using BatchJobs.UsageStatisticsToMarketo.Implementations.MappingProfiles;
using BatchJobs.UsageStatisticsToMarketo.Interfaces;
using Bootstrapper;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.SpecialRepositories;
using qacServiceManager.Logger;
using qacServiceManager.Logger.Inteface;
using SimpleInjector;

namespace BatchJobs.UsageStatisticsToMarketo
{
    public class UsageStatisticsToMarketo : NewLogger
    {
        public void Start(CancellationToken cancellationToken, 
            string appCode, 
            string connectionString,
            string marketoHost,
            string clientId,
            string clientSecret,
            int usageCampaignId,
            int trialCampaignId,
            bool processAll,
            bool includeFinished,
            string subscriptionFromDate)
        {
            var domainSetup = new AppDomainSetup();
            // The new domain loads its assemblies from the folder of this assembly.
            domainSetup.ApplicationBase = 
                System.IO.Path.GetDirectoryName(GetType().Assembly.Location);

            var domain = AppDomain.CreateDomain("UsageStatisticsToMarketoDomain", null, domainSetup);

            // Each key must match, character for character, the key read back inside the callback;
            // a missing key reads as null and the int and bool casts below would then throw.
            domain.SetData("appCode", appCode);
            domain.SetData("connectionString", connectionString);
            domain.SetData("marketoHost", marketoHost);
            domain.SetData("clientId", clientId);
            domain.SetData("clientSecret", clientSecret);
            domain.SetData("usageCampaignId", usageCampaignId);
            domain.SetData("trialCampaignId", trialCampaignId);
            domain.SetData("processAll", processAll);
            domain.SetData("includeFinished", includeFinished);
            domain.SetData("subscriptionFromDate", subscriptionFromDate);

            // The delegate takes all its inputs from the domain's data and not from Start's
            // locals, so nothing from the calling domain has to travel with it.
            domain.DoCallBack(delegate
            {
                var appCodeInDomain = (string)AppDomain.CurrentDomain.GetData("appCode");
                var connectionStringInDomain = (string)AppDomain.CurrentDomain.GetData("connectionString");
                var marketoHostInDomain = (string)AppDomain.CurrentDomain.GetData("marketoHost");
                var clientIdInDomain = (string)AppDomain.CurrentDomain.GetData("clientId");
                var clientSecretInDomain = (string)AppDomain.CurrentDomain.GetData("clientSecret");
                var usageCampaignIdInDomain = (int)AppDomain.CurrentDomain.GetData("usageCampaignId");
                var trialCampaignIdInDomain = (int)AppDomain.CurrentDomain.GetData("trialCampaignId");
                var processAllInDomain = (bool)AppDomain.CurrentDomain.GetData("processAll");
                var includeFinishedInDomain = (bool)AppDomain.CurrentDomain.GetData("includeFinished");
                var processFrom = (string)AppDomain.CurrentDomain.GetData("subscriptionFromDate");

                // The instance is created inside the new domain, so the logger it registers and
                // all the services built from it live there and go away with it.
                var job = new UsageStatisticsToMarketo();
                job.StartInDomain(
                    appCodeInDomain, 
                    connectionStringInDomain,
                    marketoHostInDomain,
                    clientIdInDomain,
                    clientSecretInDomain, usageCampaignIdInDomain, trialCampaignIdInDomain, processAllInDomain, includeFinishedInDomain, processFrom);
            });

            // Called only after DoCallBack has returned, so the whole batch has finished by then.
            AppDomain.Unload(domain);
        }

        private static readonly Profile[] MappingProfiles =
        {
            new AccessTokenProfile()
        };

        private void StartInDomain(string appCode, 
            string connectionString,
            string marketoHost,
            string clientId,
            string clientSecret,
            int usageCampaignId,
            int trialCampaignId,
            bool processAll,
            bool includeFinished,
            string subscriptionFromDate)
        {
            // Because this catch is outside the container block, an exception in any step skips
            // the steps after it, and Start still returns normally.
            try
            {
                // Disposing the container at the end of the block releases the services it
                // resolved that need disposing.
                using (var container = new Container())
                {
                    Bootstrapper.Bootstrapper.Init(container);

                    //Override connection provider
                    container.Options.AllowOverridingRegistrations = true;
                    // Simple Injector throws when a service is registered twice unless
                    // AllowOverridingRegistrations is true, so the flag must be set before this
                    // line. The registration is transient, so each resolve builds a new provider.
                    container.Register<IConnectionProvider>(() => new ServiceManagerConnectionProvider(connectionString));

                    //Repositories
                    container.Register<IMarketoRepository, MarketoRepository>();

                    container.Register<IUsageStatistics, Implementations.UsageStatistics>();
                    // A null, empty or unparseable date string becomes default(DateTime), the
                    // minimum value; parsing uses the current culture.
                    container.Register<IQacManager>(() => 
                        new QacManager(
                            container.GetInstance<IMarketoRepository>(), 
                            container.GetInstance<INLogger>(),
                            includeFinished,
                            DateTime.TryParse(subscriptionFromDate, out var fromDate) == true ? fromDate : default(DateTime)));
                    // The constructor takes the trial id before the usage id, which is the reverse
                    // of Start's parameter order, so the arguments here are placed by meaning and
                    // not by position.
                    container.Register<IMarketoManager>(() => 
                        new MarketoManager(
                            container.GetInstance<IMarketoRestManager>(), 
                            container.GetInstance<INLogger>(),
                            trialCampaignId,
                            usageCampaignId));
                    container.Register<IMarketoConnectionFactory, MarketoConnectionFactory>();
                    // These factory lambdas resolve their dependencies only when the service is
                    // requested, so they can refer to registrations made further down.
                    container.Register<IMarketoRestManager>(() =>
                        new MarketoRestManager(
                            container.GetInstance<IMarketoConnectionFactory>(),
                            container.GetInstance<INLogger>(),
                            marketoHost,
                            clientId,
                            clientSecret)
                            );

                    // Must come before the first GetInstance, because Simple Injector locks the
                    // container against further registrations on the first resolve.
                    container.RegisterInstance<INLogger>(this);

                    var usageStatistics = container.GetInstance<IUsageStatistics>();
                    // The four steps run one after another with the same processAll flag; missed
                    // leads are handled first, then trial activations, lifetime usage and recent
                    // usage.
                    usageStatistics.ProcessMissedLeads(processAll);
                    usageStatistics.ProcessTrialActivations(processAll);
                    usageStatistics.ProcessLifetimeUsages(processAll);
                    usageStatistics.ProcessRecentUsages(processAll);
                }
            }
            catch (Exception ex)
            {
                // The error is logged through this instance's NewLogger base, the same logger the
                // container hands to the services.
                LogError(ex);
            }
        }
    }
}
