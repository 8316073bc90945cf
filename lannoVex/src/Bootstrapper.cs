/*
 * Wires the application's object graph into a SimpleInjector container: settings, data
 * repositories, generic and specialised managers, crypto and security services, membership and
 * authentication, and an in-memory cache. It also builds one AutoMapper configuration from the
 * domain mapping profiles. Init calls the section methods in a fixed order. Most registrations
 * either map an interface to a class the container constructs, or supply a factory delegate that
 * builds a layered chain by hand. Delegates resolve their dependencies only when first requested,
 * so a section can refer to services registered later, and singletons built this way keep every
 * instance they resolve for the container's lifetime.
 */
using AutoMapper;
using zenriVia.Interfaces;
using zenriVia.Security;
using zenriVia.SettingsProvider;
using ZALNETIA.Caching;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Business.legacy;
using ZALNETIA.Core.Business.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.legacy;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager;
using ZALNETIA.Core.Manager.cached;
using ZALNETIA.Core.Manager.FilteringDecorators;
using ZALNETIA.Core.Repository;
using ZALNETIA.Core.Repository.Mapping;
using ZALNETIA.Core.Repository.Repositories;
using ServiceStack.CacheAccess;
using ServiceStack.CacheAccess.Providers;
using SimpleInjector;
using SimpleInjector.Diagnostics;

namespace lannoVex
{
    public static class Bootstrapper
    {
        /// <summary>
        /// Must run on a container that has not resolved anything yet, because SimpleInjector
        /// rejects new registrations once its first resolution locks it. InitServices can come
        /// before InitCaching even though it needs ICacheClient, because that lookup happens inside
        /// a delegate at resolve time, not here.
        /// </summary>
        public static void Init(Container container)
        {
            // One shared settings provider: the IConfigProvider factory, PreferenceManager and
            // CachedMembershipManager all receive this same instance.
            container.RegisterSingleton<IGlobalSettingsProvider, AppSettingsProvider>();
            InitRepository(container);
            InitManager(container);
            InitBusiness(container);
            InitServices(container);
            // Doesn't touch the container; it only builds the AutoMapper configuration from the
            // domain profiles.
            InitMapping(DomainMapper.MappingProfiles);
            InitBasicAuthenticator(container);
            InitCaching(container);

			// Must run after InitCaching, because GetRegistration finds ICacheClient only once it
			// is registered; before that it would return null and this line would throw.
			// MemoryCacheClient is a disposable class registered as transient, which diagnostic
			// verification would report, so this marks that one registration as accepted.
			container.GetRegistration(typeof(ICacheClient)).Registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent, "Use memory cache client.");
        }

        private static void InitCaching(Container container)
        {
            // Lets the Register calls below replace any earlier registration of the same service
            // instead of throwing. The option stays on for any registrations made after this
            // method.
            container.Options.AllowOverridingRegistrations = true;

            container.Register<ICacheClient, MemoryCacheClient>();
            // The PersonRepository factory in InitRepository resolves IQacRepositoryCache, so
            // every PersonRepository receives this stub, each with its own transient instance.
            container.Register<IQacRepositoryCache, QacRepositoryCacheStub>();//BEWARE!!! STUB STUB STUB

            container.Options.AllowOverridingRegistrations = true;
        }

        public static void InitRepository(Container container)
        {
            // Plain Register calls are transient: every resolution constructs a new instance with
            // auto-wired constructor arguments.
            container.Register<ISessionDataHelper, SessionDataHelper>();
            container.Register<IPersonPrivsRepository, PersonPrivsRepository>();
            container.Register<IProjectRepository, ProjectRepository>();
            container.Register<ITestHostRepository, TestHostRepository>();

            // These two are shared, so every repository built by the container receives the same
            // connection provider and domain mapper.
            container.RegisterSingleton<IConnectionProvider, ConnectionProvider>();
            container.RegisterSingleton<IDomainMapper, DomainMapper>();

            container.Register<IPreferenceRepository, PreferenceRepository>();
            // A singleton over the transient IPreferenceRepository: the delegate runs once, so the
            // first PreferenceRepository made through this interface is reused for the container's
            // lifetime. Asking for IPreferenceRepository directly still yields a new instance each
            // time.
            container.RegisterSingleton<IDataRepository<ZALNETIA.Common.Domain.Preference, int>>(() => container.GetInstance<IPreferenceRepository>());

            // Each repository class is registered under two service types as separate
            // registrations. Resolving the generic interface and the specific one yields two
            // distinct transient instances, not one shared object. The same holds for the pairs
            // below.
            container.Register<IDataRepository<ZALNETIA.Common.Domain.Defect, int>, DefectRepository>();
            container.Register<IDefectRepository, DefectRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.Test, int>, TestRepository>();
            container.Register<ITestRepository, TestRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.Automation, int>, AutomationRepository>();
            container.Register<IAutomationRepository, AutomationRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.FileAttachment, int>, AttachmentRepository>();
            container.Register<IAttachmentRepository, AttachmentRepository>();
            container.Register<IAuditRepository, AuditRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.TestRun, int>, TestRunRepository>();
            container.Register<ITestRunsRepository, TestRunRepository>();
            container.Register<ITestRunsReadyForHostRepository, TestRunsReadyForHostRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.TestRunResult, int>, TestRunResultRepository>();
            container.Register<ITestRunResultRepository, TestRunResultRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.TestRunItem, int>, TestRunItemRepository>();
            container.Register<ITestRunItemsRepository, TestRunItemRepository>();

            // TestHostRepository is also registered as ITestHostRepository at the top of this
            // method; this generic form is what the TestHost manager in InitManager resolves.
            container.Register<IDataRepository<ZALNETIA.Common.Domain.TestHost, int>, TestHostRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.Dept, int>, DeptRepository>();
            container.Register<IDeptRepository, DeptRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.DeptApp, int>, DeptAppRepository>();
            container.Register<IDeptAppRepository, DeptAppRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.PasswordHistory, int>, PasswordHistoryRepository>();
            container.Register<IPasswordHistoryRepository, PasswordHistoryRepository>();

            container.Register<IProductRepository, ProductRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.TestStep, int>, TestStepRepository>();
            container.Register<ITestStepRepository, TestStepRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.Project, int>, ProjectRepository>();

            container.Register<IDataRepository<ZALNETIA.Common.Domain.Security.PersonPrivs, int>, PersonPrivsRepository>();

            // Built by hand because PersonRepository needs a relation helper over ViewDept and
            // TablePersonDept, keyed by the UserId and DeptId selectors, which auto-wiring cannot
            // supply. It is transient, so each resolution creates a new repository and a new
            // helper. Both share the singleton connection provider and mapper.
            container.Register<IPersonRepository>(() => new PersonRepository(
                container.GetInstance<IConnectionProvider>(),
                container.GetInstance<IDomainMapper>(),
                new HasRelationWithMappingBase<ZALNETIA.Common.Domain.Dept, ZALNETIA.Core.Repository.Entity.DbModels.ViewDept, ZALNETIA.Core.Repository.Entity.DbModels.TablePersonDept>(
                    container.GetInstance<IConnectionProvider>(),
                    container.GetInstance<IDomainMapper>(),
                    pd => pd.UserId,
                    pd => pd.DeptId),
                container.GetInstance<IQacRepositoryCache>()));
            // Forwards to the IPersonRepository registration, so the generic Person repository
            // gets the same hand-built construction, including the relation helper and the cache.
            container.Register<IDataRepository<ZALNETIA.Common.Domain.Security.Person, int>>(() => container.GetInstance<IPersonRepository>());

            container.Register<IDataRepository<ZALNETIA.Common.Domain.CustomField, int>, CustomFieldRepository>();
            container.Register<ICustomFieldRepository, CustomFieldRepository>();

            container.Register<IDbLogRepository, DbLogsRepository>();

            container.Register<ITableTestHostRepository, TableTestHostRepository>();

            container.Register<IValidationRepository, ValidationRepository>();

            // Fully qualified because the SpecialRepositories namespace is not among the using
            // directives.
            container.Register<IPersonDeptRepository, ZALNETIA.Core.Repository.SpecialRepositories.PersonDeptRepository>();
        }

        public static void InitManager(Container container)
        {
            // Each generic manager is a ManagerBase over the IDataRepository registered for the
            // same entity in InitRepository, so that mapping decides which repository class backs
            // it. These are transient: each resolution builds a new manager and a new repository.
            container.Register<IManagerContract<ZALNETIA.Common.Domain.Defect, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.Defect, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.Defect, int>>()));

            container.Register<IManagerContract<ZALNETIA.Common.Domain.TestHost, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.TestHost, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.TestHost, int>>()));

            container.Register<IManagerContract<ZALNETIA.Common.Domain.Project, int>>(() =>
            new ManagerBase<ZALNETIA.Common.Domain.Project, int>(
                container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.Project, int>>()));

            // This Dept manager is also the inner layer of the DeptManager singleton below, which
            // resolves it once and keeps that instance.
            container.Register<IManagerContract<ZALNETIA.Common.Domain.Dept, int>>(() =>
            new ManagerBase<ZALNETIA.Common.Domain.Dept, int>(
                container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.Dept, int>>()));

            container.Register<IManagerContract<ZALNETIA.Common.Domain.Preference, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.Preference, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.Preference, int>>()));

            container.Register<IManagerContract<ZALNETIA.Common.Domain.CustomField, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.CustomField, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.CustomField, int>>()));

            container.Register<IManagerContract<ZALNETIA.Common.Domain.Test, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.Test, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.Test, int>>()));

            container.Register<IManagerContract<ZALNETIA.Common.Domain.TestRun, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.TestRun, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.TestRun, int>>()));

            container.Register<IManagerContract<ZALNETIA.Common.Domain.TestRunItem, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.TestRunItem, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.TestRunItem, int>>()));

            container.Register<IManagerContract<ZALNETIA.Common.Domain.TestRunResult, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.TestRunResult, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.TestRunResult, int>>()));

            container.Register<IManagerContract<ZALNETIA.Common.Domain.TestStep, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.TestStep, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.TestStep, int>>()));

            container.Register<IManagerContract<ZALNETIA.Common.Domain.Automation, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.Automation, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.Automation, int>>()));

            container.Register<IManagerContract<ZALNETIA.Common.Domain.FileAttachment, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.FileAttachment, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.FileAttachment, int>>()));

            // PasswordHistory has both this generic manager and the dedicated
            // IPasswordHistoryManager registered at the end of this method; they are separate
            // services.
            container.Register<IManagerContract<ZALNETIA.Common.Domain.PasswordHistory, int>>(() =>
                new ManagerBase<ZALNETIA.Common.Domain.PasswordHistory, int>(
                    container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.PasswordHistory, int>>()));

            // A singleton built from layers: ManagerBase inside PreferenceFilteringManager inside
            // PreferenceManager. It captures the repository and ILorbevelRequestContext once, so the
            // captured instances live as long as the container.
            container.RegisterSingleton<IPreferenceManager>(() => new PreferenceManager(
                new PreferenceFilteringManager(
                    new ManagerBase<ZALNETIA.Common.Domain.Preference, int>(
                        container.GetInstance<IDataRepository<ZALNETIA.Common.Domain.Preference, int>>()),
                    container.GetInstance<ILorbevelRequestContext>()),
                container.GetInstance<IGlobalSettingsProvider>(),
                container.GetInstance<ILorbevelRequestContext>()));

            // The filtering layer wraps the Dept manager, and DeptManager adds the dept-app,
            // product, project and person-dept repositories. All of these are resolved once, on
            // first request, and kept, so those transient repositories are effectively shared for
            // the container's lifetime.
            container.RegisterSingleton<IDeptManager>(() =>
                new DeptManager(
                    new DeptFilteringManager(
                        container.GetInstance<IManagerContract<ZALNETIA.Common.Domain.Dept, int>>(),
                        container.GetInstance<ILorbevelRequestContext>()),
                    container.GetInstance<IDeptAppRepository>(),
                    container.GetInstance<IProductRepository>(),
                    container.GetInstance<IProjectRepository>(),
                    container.GetInstance<IPersonDeptRepository>()));

            // Auto-wired and transient, but the membership singleton in InitServices resolves one
            // instance and keeps it.
            container.Register<IPasswordHistoryManager, PasswordHistoryManager>();
        }

        public static void InitBusiness(Container container)
        {
            container.Register<IEncryptStrategy, LorbevelEncryptStrategy>();
            container.Register<IEncryptDecryptLibrary, LorbevelCryptoObject>();
            // The log manager is a single shared stub instance.
            container.RegisterSingleton<ILogManager, LogManagerStub>();
            container.Register<IActiveDirectoryAuthProvider, ActiveDirectoryAuthProvider>();

            container.Register<IMasterPasswordProvider, MasterPasswordProvider>();
            container.Register<IGlobalPasswordProvider, GlobalPasswordProvider>();
            container.Register<ISecurityProvider, LorbevelSecurityProvider>();

            container.Register<IPagingParamsFactory, PagingParamsFactory>();

            // Chooses the configuration source once, on first resolution: with UseRegistrySettings
            // true it reads from RegistryHive, otherwise from PathToConfigurationFile. For
            // example, settings with UseRegistrySettings false yield a FileConfigurationProvider
            // for that path. Because the result is a singleton, later changes to those settings do
            // not switch the provider.
            container.RegisterSingleton<IConfigProvider>(() =>
            {
                var settingsProvider = container.GetInstance<IGlobalSettingsProvider>();
                if (settingsProvider.UseRegistrySettings)
                {
                    return new RegistryConfigurationProvider(settingsProvider.RegistryHive);
                }
                else
                {
                    return new FileConfigurationProvider(settingsProvider.PathToConfigurationFile);
                }
            });
        }

        public static void InitServices(Container container)
        {
            // One request-context instance, shared by the preference and dept filtering managers
            // and by PreferenceManager, so they all see the same object.
            container.RegisterSingleton<ILorbevelRequestContext, LorbevelRequestContext>();
            // The caching wrapper and the inner MembershipManager are both created once. Every
            // dependency passed here, including transient repositories, is held for the lifetime
            // of the container. ILorbevelRequestContext is registered just before this line, but the
            // order does not matter because resolution is deferred.
            container.RegisterSingleton<IMembershipManager>(() =>
            new CachedMembershipManager(
                new MembershipManager(
                    container.GetInstance<IPersonRepository>(),
                    container.GetInstance<IPersonPrivsRepository>(),
                    container.GetInstance<IEncryptStrategy>(),
                    container.GetInstance<IProjectRepository>(),
                    container.GetInstance<ITableTestHostRepository>(),
                    container.GetInstance<IPreferenceManager>(),
                    container.GetInstance<IActiveDirectoryAuthProvider>(),
                    container.GetInstance<IDeptManager>(),
                    container.GetInstance<IPasswordHistoryManager>(),
                    container.GetInstance<IGlobalPasswordProvider>(),
                    // No IAddNewUserHelper: it only serves the e-mail login that creates Active
                    // Directory users, which this container (user id and pass code checks of
                    // BasicAuthenticator) never reaches, and its graph spans the whole manager layer.
                    null),
                container.GetInstance<ICacheClient>(),
                container.GetInstance<IPersonPrivsRepository>(),
                container.GetInstance<IGlobalSettingsProvider>()));
        }

        public static void InitBasicAuthenticator(Container container)
        {
            // Auto-wired singleton: its constructor dependencies are resolved once and held for
            // the container's lifetime.
            container.RegisterSingleton<IBasicAuthenticator, BasicAuthenticator>();
        }

        /// <summary>
        /// Loads every mapping profile from every array into one AutoMapper configuration kept by
        /// the bootstrapper (AutoMapper 9 has no static Mapper). Each call builds a new
        /// configuration that replaces the previous one, so calling this again rebuilds the mapping
        /// from scratch rather than failing or adding to it.
        /// </summary>
        static MapperConfiguration _mapperConfiguration;

        /// <summary>
        /// Takes a jagged array. An empty outer array gives a configuration with no profiles, and a
        /// null inner array makes the inner foreach throw while the configuration is being built.
        /// </summary>
        static void InitMapping(params Profile[][] profiles)
        {
            // The delegate runs inside the MapperConfiguration constructor, so if adding a profile
            // throws, the assignment never happens and the previous configuration stays in the
            // field.
            _mapperConfiguration = new MapperConfiguration(cfg =>
            {
                foreach (var profile in profiles)
                {
                    foreach (var mappingProfile in profile)
                    {
                        // Profiles are added in array order, outer array first, then each inner
                        // array in turn.
                        cfg.AddProfile(mappingProfile);
                    }
                }
            });
        }
    }
}
