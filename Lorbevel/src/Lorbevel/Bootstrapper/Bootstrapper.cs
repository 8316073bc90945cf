using Bootstrapper.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using Lorbevel.ActiveDirectoryAuth;
using Lorbevel.Configuration;
using Lorbevel.CryptoLibrary;
using Lorbevel.DashboardData;
using Lorbevel.FilterData;
using Lorbevel.IdpConnect;
using Lorbevel.Mapping;
using Lorbevel.Notification;
using Lorbevel.ReportData;
using Lorbevel.SSOData;
using Lorbevel.Security;
using Lorbevel.Settings;
using Lorbevel.TestRunnerData;
using Lorbevel.Zip;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Manager.Helpers;

namespace Lorbevel.Bootstrapper
{
    /// <summary>
    /// The container is prepopulated with commong registrations provided inside Bootstrapper.Common assembly (referenced in this assembly). 
    /// Call initialization methods here if altering is needed before executing those methods or if some additional/project specific registration should be provisioned.
    /// </summary>
    public static class Bootstrapper
    {
        /// <summary>
        /// Register types that can be resolved at global scope (scope that is controlled by the framework). 
        /// 
        /// These registrations are global for all service instances regardless what IoC Container is passed to the service instance 
        /// and should be therefore stateless and thread safe.
        /// 
        /// <para>It is assumed that these type registrations will not modified by the service instance during its lifetime and are available for all
        /// service instances</para>
        /// </summary>
        public static void Init(Container container)
        {
            // Setting up the scope according to our framework requirement (depends on the framework version)
            container.Options.DefaultScopedLifestyle = new ThreadScopedLifestyle();
            // The provider captures this same container, so scopes and lookups it makes see every
            // registration below.
            container.RegisterSingleton<IScopeSupportProvider>(() => new LifetimeSupportProvider(container));
            container.RegisterSingleton<ZALNETIA.Core.Contracts.Manager.IDynamicManagerFactory, DynamicManagerFactory>();
            container.RegisterSingleton<IConfigurationManager, RegistryConfigurationManager>();
            // Each scope gets its own settings stub, so a value written to it stays within that
            // scope.
            container.RegisterForScope<IGlobalSettingsProvider, GlobalSettingsProviderStub>();
            // These lifestyle options are read by Initialize.Common, so they must be set before
            // the call below.
            Initialize.Options.GlobalSettingsProviderLifestyle = Lifestyle.Scoped;
            Initialize.Options.LorbevelContextLifestyle = Lifestyle.Singleton;
            Initialize.Common(container);

            //Common Services
            Initialize.Config(container);
            Initialize.Repositories(container);
            Initialize.Business(container);
            // The project-specific business types go in after the common business layer and before
            // the managers that may depend on them.
            InitBusiness(container);
            Initialize.Managers(container);

            container.RegisterSingleton<IConfigurationManagerFactory, ConfigurationManagerFactory>();
            container.RegisterSingleton<ISettingsManagerFactory, SettingsManagerFactory>();

            // Crypto Library
            container.RegisterSingleton<LorbevelCryptoObject>();
            // Both crypto interfaces resolve to the one LorbevelCryptoObject singleton, so
            // encryption and signing share a single instance.
            container.RegisterSingleton<ICryptoEncryptLibrary>(() => container.GetInstance<LorbevelCryptoObject>());
            container.RegisterSingleton<ICryptoSignLibrary>(() => container.GetInstance<LorbevelCryptoObject>());
            container.RegisterSingleton<ICryptoLibraryFactory, CryptoLibraryFactory>();


            //Password recovery
            container.RegisterForScope<IPasswordRecoverySrv, PasswordRecoverySrv>();
            container.RegisterSingleton<IPasswordRecoverySrvFactory, PasswordRecoverySrvFactory>();

            //zip file
            container.RegisterSingleton<IZipManager, ZipManager>();
            container.RegisterSingleton<IZipManagerFactory, ZipManagerFactory>();


            //Dashboard
            container.RegisterForScope<IDashboardDataProvider, DashboardDataProvider>();
            container.RegisterSingleton<IDashboardDataFactory, DashboardDataFactory>();

            //Filters
            container.RegisterForScope<IFilterDataProvider, FilterDataProvider>();
            container.RegisterSingleton<IFilterDataFactory, FilterDataFactory>();

            //Test Runner
            container.RegisterForScope<ITestRunnerDataProvider, TestRunnerDataProvider>();
            container.RegisterSingleton<ITestRunnerDataFactory, TestRunnerDataFactory>();

            //Report
            container.RegisterForScope<IReportDataProvider, ReportDataProvider>();
            container.RegisterSingleton<IReportDataFactory, ReportDataFactory>();


            //ActiveDirectoryAuth
            container.RegisterSingleton<IActiveDirectoryAuthManager, ActiveDirectoryAuthManager>();
            container.RegisterSingleton<IActiveDirectoryAuthFactory, ActiveDirectoryAuthFactory>();


            // Register contexts
            container.RegisterForScope<IContextSecurityHelper, ContextSecurityHelper>();


            // Mapping
            container.RegisterForScope<IDataProviderMapper, DataProviderMapping>();

            //Notification
            container.RegisterForScope<INotificationProvider, NotificationProvider>();
            container.RegisterSingleton<INotificationFactory, NotificationFactory>();

            //SSO
            container.RegisterForScope<ISSODataProvider, SSODataProvider>();
            container.RegisterSingleton<ISSODataFactory, SSODataFactory>();

            //IdP connect
            container.RegisterSingleton<IIdpConnectorFactory, IdpConnectorFactory>();


            // Provide override in the project specific environment
            container.Options.AllowOverridingRegistrations = true;

            // intentional override the manager registration to use custom implementation of the mangerContract
            container.RegisterForScope<IMembershipManager, ZALNETIA.Core.Manager.MembershipManager>();
            // intentional override the LorbevelRequestContext registration to use custom implementation of the ILorbevelRequestContext
            container.RegisterForScope<ILorbevelRequestContext, ZALNETIA.Common.LorbevelRequestContext>();

            // Overriding is switched off again so any later duplicate registration fails instead
            // of silently replacing one of the above.
            container.Options.AllowOverridingRegistrations = false;
        }

        /// <summary>
        /// Register BUSINESS layer types
        /// </summary>
        /// <param name="container"></param>
        private static void InitBusiness(Container container)
        {
            // Scoped, so every scope gets its own file provider.
            container.RegisterForScope<IFileProvider, ZALNETIA.Core.Business.FileProvider>();
        }
    }
}
