using System;
using System.Collections.Generic;
using ReportEngine.Data;
using ReportEngine.Data.Contracts;
using ReportEngine.Reports;
using ReportEngine.Reports.Contracts;
using SimpleInjector;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Common.Domain.Views.Report;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Manager.Helpers;

namespace ReportEngine
{
    /// <summary>
    /// Registers the report engine's own services: the report selector, the request helper and
    /// validator, the report data provider and one entity data provider per report form name
    /// ("{EntityCode}AdHoc" grids, the release ad hoc form and the RunDetailsBy* coverage forms).
    /// The core managers they use come from the core registrations.
    /// </summary>
    public static class ReportEngineBootstrapper
    {
        public static void Init(Container container)
        {
            // The core managers the report pages use (saved report views, logins, metadata,
            // filters, releases, the ad hoc managers ...) come from the shared registrations; they
            // replace the few that Bootstrapper.Init made for the same services (its IConfigProvider,
            // chosen from the application settings, stays).
            container.Options.AllowOverridingRegistrations = true;
            container.RegisterSingleton<IScopeSupportProvider, Bootstrapper.ScopeSupportProvider>();
            container.RegisterSingleton<IDynamicManagerFactory, Bootstrapper.DynamicManagerFactory>();
            container.Register<IContextSecurityHelper, DummySecurityHelper>(Lifestyle.Scoped);
            Bootstrapper.Common.Initialize.Common(container);
            Bootstrapper.Common.Initialize.Repositories(container);
            Bootstrapper.Common.Initialize.Business(container);
            Bootstrapper.Common.Initialize.Managers(container);
            // These two use the (now per-request) person and security group managers.
            container.Register<jalteRen.Manager.Contracts.IAddNewUserHelper, jalteRen.Manager.AddNewUserHelper>(Lifestyle.Scoped);
            container.Register<jalteRen.Manager.Contracts.ILDAPLoginManager, jalteRen.Manager.LDAPLoginManager>(Lifestyle.Scoped);
            container.Options.AllowOverridingRegistrations = false;

            container.RegisterSingleton<IReportSelector, ReportSelector>();
            container.Register<IReportRequestValidator, ReportRequestValidator>(Lifestyle.Scoped);
            container.Register<IReportRequestHelper, ReportRequestHelper>(Lifestyle.Scoped);
            container.Register<IReportDataProvider, ReportDataProvider>(Lifestyle.Scoped);
            container.Register<IEntityDataProviderSelector>(() => new EntityDataProviderSelector(CreateEntityDataProviders(container)), Lifestyle.Scoped);
        }

        /// <summary>
        /// The data providers keyed by the form name a saved report view carries (case ignored).
        /// </summary>
        private static Dictionary<string, IEntityDataProvider> CreateEntityDataProviders(Container container)
        {
            var metadataManager = container.GetInstance<IMetadataManager>();
            var filterManager = container.GetInstance<IFilterManager>();
            var releaseManager = container.GetInstance<IReleaseManager>();
            var propertyNameHelper = container.GetInstance<IPropertyNameHelper>();
            var preferenceManager = container.GetInstance<IPreferenceManager>();

            IEntityDataProvider AdHoc<TEntity>(string formName) where TEntity : class, IIdentifiableEntity<int>, IEntity, new()
            {
                return new EntityDataProvider<TEntity, int>(container.GetInstance<IManagerContract<TEntity, int>>(), formName,
                    metadataManager, filterManager, releaseManager, propertyNameHelper, preferenceManager);
            }

            IEntityDataProvider Coverage<TEntity>() where TEntity : class, IIdentifiableEntity<int>, IEntity, new()
            {
                return new TestCoverageDataProvider<TEntity, int>(container.GetInstance<IManagerContract<TEntity, int>>(),
                    metadataManager, filterManager, releaseManager, propertyNameHelper, preferenceManager);
            }

            return new Dictionary<string, IEntityDataProvider>(StringComparer.OrdinalIgnoreCase)
            {
                { "BugsAdHoc", AdHoc<DefectAdHoc>("BugsAdHoc") },
                { "FunctionalSpecsAdHoc", AdHoc<RequirementAdHoc>("FunctionalSpecsAdHoc") },
                // Test sets have no ad hoc grid: a report run gives the project their own grid (TestSets).
                { "TestSetsAdHoc", AdHoc<TestSetAdHoc>("TestSets") },
                { "ProjectTasksAdHoc", AdHoc<AgileTaskAdHoc>("ProjectTasksAdHoc") },
                { "TestRunsAdHoc", AdHoc<TestRunAdHoc>("TestRunsAdHoc") },
                {
                    "TestsAdHoc",
                    new TestAdHocDataProvider(container.GetInstance<ITestStepManager>(), container.GetInstance<IManagerContract<TestAdHoc, int>>(), "TestsAdHoc",
                        metadataManager, filterManager, releaseManager, propertyNameHelper, preferenceManager)
                },
                { "Releases", new ReleaseAdHocDataProvider(metadataManager, filterManager, releaseManager, propertyNameHelper, preferenceManager) },
                { "RunDetailsByTestSet", Coverage<ReportTestRunsByReleaseAndTestSet>() },
                { "RunDetailsByConfiguration", Coverage<ReportTestRunsByReleaseAndConfiguration>() },
                { "RunDetailsByRequirement", Coverage<ReportTestRunsByReleaseAndRequirement>() }
            };
        }
    }
}
