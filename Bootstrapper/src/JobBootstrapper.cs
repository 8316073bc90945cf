/*
 * Sets up a SimpleInjector container for a job process. It makes thread scope the default scoped
 * lifestyle and registers singletons for the file, scope, manager-factory, security and
 * global-settings services. It then runs the shared Initialize steps in a fixed order. Last, it
 * replaces the cache client and the connection provider. These replacements must come after the
 * shared steps so they can replace whatever those steps registered. Overriding is switched on only
 * around each replacement, so any other duplicate registration still throws.
 */
using Bootstrapper.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.CacheAccess;
using ServiceStack.CacheAccess.Providers;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Manager.Helpers;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository;
using System;
using Bootstrapper.Properties;

namespace Bootstrapper
{
    public static class JobBootstrapper
    {
        public static void Init(Container container, string appCode, string connectionString)
        {
            //Enable using [ThreadStatic] scope for Repositories
            container.Options.DefaultScopedLifestyle = new ThreadScopedLifestyle();

            container.RegisterSingleton<IFileProvider, FileProvider>();
            container.RegisterSingleton<IScopeSupportProvider, ScopeSupportProvider>();
            container.RegisterSingleton<IDynamicManagerFactory, DynamicManagerFactory>();
            container.RegisterSingleton<IContextSecurityHelper, DummySecurityHelper>();
            // A delegate registration lets the singleton capture appCode; the provider is built
            // once, on first resolve.
            container.RegisterSingleton(() => (IGlobalSettingsProvider) new ServiceManagerGlobalSettingsProvider(appCode));

            Common.Initialize.Config(container);
            Common.Initialize.Common(container);
            Common.Initialize.Repositories(container);
            Common.Initialize.Business(container);
            Common.Initialize.Managers(container);            
            
            InitCaching(container);
            //Set OrmLite command timeout
            OrmLiteConfig.CommandTimeout = Settings.Default.CommandTimeout;

            //Override connection provider
            container.Options.AllowOverridingRegistrations = true;

            // One provider per active thread scope, each built from the captured connectionString;
            // SimpleInjector refuses to resolve it when no thread scope is active.
            container.Register(() => (IConnectionProvider) new ServiceManagerConnectionProvider(connectionString),
                new ThreadScopedLifestyle());

            // Switched back off so later duplicate registrations fail instead of silently
            // replacing earlier ones.
            container.Options.AllowOverridingRegistrations = false;
        }

        private static void InitCaching(Container container)
        {
            container.Options.AllowOverridingRegistrations = true;
            // MemoryCacheClient keeps entries in this process only, so cached data is not shared
            // with other processes.
            container.RegisterSingleton<ICacheClient, MemoryCacheClient>();
            container.Options.AllowOverridingRegistrations = false;
        }

        private static bool isMapperInitialized = false;
        private static object mapperLock = new object();
    }
}
