/*
 * Configures a Simple Injector container for the application. SetLifestyle fixes the default
 * scoped lifestyle. Init then registers base services, runs the shared Initialize steps, and adds
 * integration, internal API and caching registrations on top. Later steps replace earlier entries
 * by switching AllowOverridingRegistrations on around their own calls and back off afterwards, so
 * a plain registration of a service that already exists still throws. Each per-entity helper
 * builds a BizLogic<T> or DomainValidator<T, int> from an explicit rule list inside a delegate, so
 * the rules are resolved only when that entity's logic is requested.
 */
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.IntegrationConnection;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Business.IntegrationConnection;
using ZALNETIA.Caching;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using SimpleInjector.Integration.Web;
using System;
using Bootstrapper.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Manager;
using ZALNETIA.Core.Manager.BizLogic;
using evsaRio.Contracts;
using JiraIntegrationConnectionNamespace = ralbeRio.JiraIntegrationConnection;
using System.Web;
using ZALNETIA.Core.Repository.Repositories;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateOpened.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasUpdateUserId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasStatusCode.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTitle.PrePost;
using ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasFKId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Note.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Note.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Release.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Release.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Test.BeforeDelete;
using ZALNETIA.Core.Manager.BizLogic.Rules.Test.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestId.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestId.Pre;
using ralbeRio.Service.Contracts;
using evsaRio.Jira;
using ralbeRio.Service.Common;
using evsaRio.Jira.Contracts;
using ralbeRio.Service.Entity.Mapping.Common;
using evsaRio.Jira.JiraCloud;
using ralbeRio.Service;
using ralbeRio.Service.Integration;
using evsaRio.Jira.Mapping.JiraServer;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ZALNETIA.Core.Manager.Helpers;
using welnoVo.Authorization;
using welnoVo.Authorization.Contracts;
using ralbeRio.Common;
using ralbeRio.Host;
using Swagger2.Export.Contracts;
using ralbeRio.Service.Entity.Mapping.Utils;
using ralbeRio.Service.UI;
using ZALNETIA.Core.Manager.BizLogic.Rules.Test.BeforeDelete;
using ServiceStack.Configuration;
using ServiceStack.Redis;
using ServiceStack.CacheAccess;
using ServiceStack.CacheAccess.Providers;
using ZALNETIA.Core.Repository;
using ZALNETIA.Core.Manager.BizLogic.Rules.Test.Post;
using ZALNETIA.Core.BackgroundTasks;
using evsaRio.Common;
using ZALNETIA.Core.Business.Notifications;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Automation.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Automation.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSet.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.PrePost;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSchedule.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Post;
using ZALNETIA.Core.Manager.Validation;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Manager.Validation.Rules.IEntity;
using ZALNETIA.Core.Manager.Validation.Rules.TestRunResult;
using ZALNETIA.Core.Manager.Validation.Rules.IHasTestRunId;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRunResult.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRunResult.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRunResult.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Pre;
using ZALNETIA.Core.Manager.Validation.Rules.List;
using ZALNETIA.Core.Manager.BizLogic.Rules.List.Pre;
using ISecurityByRequestProvider = ralbeRio.Service.Contracts.ISecurityByRequestProvider;

namespace ralbeRio.Bootstrapper
{
    /// <summary>
    /// A static holder with no fields, so every change these methods make lives in the Container
    /// passed to each of them.
    /// </summary>
    public static class Bootstrapper
    {
        /// <summary>
        /// Registers every service for the prideDex. The scoped registrations depend on the
        /// DefaultScopedLifestyle chosen by SetLifestyle, so SetLifestyle has to run before this.
        /// </summary>
        public static void Init(Container container)
        {
            // These four services are registered before the Initialize steps while overriding is
            // off. As long as it stays off, those steps cannot register IFileProvider,
            // IScopeSupportProvider, IDynamicManagerFactory or IContextSecurityHelper again
            // without throwing.
            container.RegisterForScope<IFileProvider, FileProvider>();
            // Registered as a singleton, so one ScopeSupportProvider serves every scope and thread
            // for the life of the container.
            container.RegisterSingleton<IScopeSupportProvider, ScopeSupportProvider>();
            // The full namespace pins which IDynamicManagerFactory is meant among the many
            // imported namespaces, and one DynamicManagerFactory is kept for the container's
            // lifetime.
            container.RegisterSingleton<ZALNETIA.Core.Contracts.Manager.IDynamicManagerFactory, DynamicManagerFactory>();

            // DummySecurityHelper fills IContextSecurityHelper. OverrideManagers later replaces
            // ISecurityProvider, not this service, so this registration is left as it is.
            container.RegisterForScope<ZALNETIA.Core.Contracts.Manager.Helpers.IContextSecurityHelper, DummySecurityHelper>();

            // Each Initialize step registers one layer. The override helpers called later from
            // InitInternalApi replace entries these steps may have made, and with overriding on, a
            // service that has no entry yet is simply added.
            Initialize.Config(container);
            Initialize.Common(container);
            Initialize.Business(container);
            Initialize.Repositories(container);
            Initialize.Managers(container);            

            // Integration providers and the prideDex come after the Initialize steps because
            // InitInternalApi replaces some of their registrations. Reordering would leave the
            // overridden implementations in place, or fail when overriding is off.
            IntegrationConnectionProviders(container);
            // InitInternalApi runs before InitCaching. Each switches overriding on only around its
            // own replacements and leaves it off when it returns.
            InitInternalApi(container);            
            // Caching comes last. Its cache registrations go in with overriding on, so they
            // replace any ICacheClient or cache service entries made by the earlier steps.
            InitCaching(container);
        }

        /// <summary>
        /// Public, so the integration connections can be registered on their own. Calling it again
        /// after Init would register the same types a second time and throw, because Init ends with
        /// overriding off.
        /// </summary>
        public static void IntegrationConnectionProviders(Container container)
        {
            // The concrete connection classes are registered by type, so the factory delegate
            // below can resolve each one by its class name.
            container.RegisterForScope<JiraIntegrationConnectionNamespace.JiraServerIntegrationConnection>();
            container.RegisterForScope<JiraIntegrationConnectionNamespace.JiraCloudIntegrationConnection>();
            container.RegisterForScope<CBTIntegrationConnection>();
            // The factory is built by hand from the three concrete connection types registered
            // above. It resolves them on each new scope, so all share the factory's scope.
            container.RegisterForScope<IIntegrationConnectionProviderFactory>(() => new IntegrationConnectionProviderFactory(
               container.GetInstance<JiraIntegrationConnectionNamespace.JiraServerIntegrationConnection>(), container.GetInstance<JiraIntegrationConnectionNamespace.JiraCloudIntegrationConnection>(),
               container.GetInstance<CBTIntegrationConnection>()));
        }

        /// <summary>
        /// Reads cache settings from the application's appSettings. It registers the cache services
        /// and one ICacheClient, which is either an in-process MemoryCacheClient or a Redis-backed
        /// client.
        /// </summary>
        private static void InitCaching(Container container)
        {
          // Overriding is on for the whole method, so the cache registrations below replace any
          // entries the earlier steps made for the same services. When a service has no entry yet,
          // the call just adds it.
          container.Options.AllowOverridingRegistrations = true;

          // ServiceStack AppSettings reads the configuration file's appSettings section, and each
          // Get returns its default when the key is missing. An empty configuration therefore
          // yields the Memory provider, an empty host, port 0 and an empty password.
          var appSettings = new AppSettings();
          // Because the Provider default is CacheProviders.Memory, Redis is tried only when the
          // CacheProvider key names it.
          var cachingSettings = new CachingSettings
          {
            Provider = appSettings.Get("CacheProvider", CacheProviders.Memory),
            Host = appSettings.Get("CacheHost", string.Empty),
            Port = appSettings.Get("CachePort", 0),
            Password = appSettings.Get("CachePassword", string.Empty),
          };

          // These four cache services are registered whichever provider is chosen. Only the
          // ICacheClient registration below changes with the setting.
          container.RegisterForScope<ICachingContext, CachingContext>();
          container.RegisterForScope<IQacServiceCache, QacServiceCache>();
          container.RegisterForScope<IQacRepositoryCache, QacRepositoryCache>();
          container.RegisterForScope<ZALNETIA.Core.Contracts.Caching.Specific.IPreferencesCache, ZALNETIA.Caching.Specific.PreferencesCache>();

          // Declared outside the switch so the Redis case can capture it in the two delegates it
          // registers. It is assigned only in that case.
          string redisConnectionString;
          // Only Memory and Redis are handled. Any other provider value leaves the switch without
          // an ICacheClient registration from this method.
          switch (cachingSettings.Provider)
          {
            case CacheProviders.Memory:
              // A singleton MemoryCacheClient, so every scope shares one in-process store. Its
              // entries live only as long as the process and are not shared with other processes.
              container.RegisterSingleton<ICacheClient, MemoryCacheClient>();
              break;

            // Redis is registered only after a probe succeeds. An exception anywhere inside the
            // try, including the two registrations, ends in the memory fallback.
            case CacheProviders.Redis:
              // Builds the host string in password@host:port form. For example, password "abc",
              // host "cache1" and port 6379 give "abc@cache1:6379". With an empty password the
              // string still begins with "@", and the defaults alone give "@:0".
              redisConnectionString = $"{cachingSettings.Password}@{cachingSettings.Host}:{cachingSettings.Port}";

              try
              {
                // A short-lived pool used only for the probe, and the using block disposes it
                // before the real registrations. The increment needs a round trip to the server,
                // so an unreachable server throws into the catch. Each successful start adds one
                // to that counter in Redis.
                using (var redisManager = new PooledRedisClientManager(new[] { redisConnectionString }))
                {
                  // So we can determine if Redis is running.
                  redisManager.GetCacheClient().Increment("InternalApi.Bootstrap", 1);
                }

                // Every time IRedisClientsManager is resolved, this delegate builds a new
                // PooledRedisClientManager from the captured string. The probe pool above is not
                // reused.
                container.RegisterForScope<IRedisClientsManager>(() => new PooledRedisClientManager(new[] { redisConnectionString }));
                // The cache client is taken from whichever IRedisClientsManager the container
                // hands out when the client is resolved. Both services are registered through
                // RegisterForScope.
                container.RegisterForScope<ICacheClient>(() => container.GetInstance<IRedisClientsManager>().GetCacheClient());
              }
              catch (Exception)
              {
                // The logger is built directly instead of through the container. In Simple
                // Injector the first GetInstance call locks the container, and the registrations
                // that follow would then throw.
                new InternalApiLogManager(new AppSettingsProvider()).GetLogger().Error("Unable to connect to the Redis server. Memory cache will be used.");
                // The fallback lets start-up continue with the same singleton MemoryCacheClient as
                // the Memory case. The Redis failure is recorded only in the log.
                container.RegisterSingleton<ICacheClient, MemoryCacheClient>();
              }
              break;
          }

          // The probe runs once, at start-up. A Redis outage after that shows up when the two
          // delegates run, not here. Turning overriding off makes any later duplicate registration
          // throw instead of replacing the existing entry.
          container.Options.AllowOverridingRegistrations = false;
        }

        /// <summary>
        /// Registers the internal API services, then applies the biz-logic, manager and repository
        /// overrides, and finally replaces the log managers and the notification sender. The first
        /// block runs with overriding off, so each of those services must be new to the container
        /// at that point.
        /// </summary>
        private static void InitInternalApi(Container container)
        {
            container.RegisterForScope<ZALNETIA.Core.Contracts.Manager.IApiKeyManager, ZALNETIA.Core.Manager.ApiKeyManager>();

            // The Jira Cloud workflow provider is a container-wide singleton, so any state it
            // holds is shared by every request.
            container.RegisterSingleton<evsaRio.Contracts.JiraWorkflow.IJiraWorkflowProvider, evsaRio.Jira.JiraCloud.JiraWorkflowProvider>();
            
            // The entity code, release type and output format validators are singletons: one
            // instance of each serves every scope.
            container.RegisterSingleton<IEntityCodeValidator, EntityCodeValidator>();
            container.RegisterSingleton<IReleaseTypeValidator, ReleaseTypeValidator>();
            container.RegisterSingleton<IOutputFormatValidator, OutputFormatValidator>();
            // The alias at the top of the file makes ISecurityByRequestProvider mean the
            // ralbeRio.Service.Contracts interface here, and ApiSecurityProvider fills it through
            // RegisterForScope.
            container.RegisterForScope<ISecurityByRequestProvider, ApiSecurityProvider>();
            // The mapper configuration is a single shared instance, while DtoMapper and the two
            // field correctors below are registered for scope.
            container.RegisterSingleton<IDtoMapperConfig, DtoMapperConfig>();
            container.RegisterForScope<IDtoMapper, DtoMapper>();
            container.RegisterForScope<IDtoCustomFieldsCorrector, DtoCustomFieldsCorrector>();
            container.RegisterForScope<IDtoListFieldsCorrector, DtoListFieldsCorrector>();
            // The data provider factory is registered for scope, while the providers it hands out,
            // registered next, have no scoped lifestyle.
            container.RegisterForScope<IJiraDataProviderFactory, JiraDataProviderFactory>();
            // A provider takes one connect or instance for good: each one the factory asks for is new, as in the connector.
            container.Register<IJiraPluginDataProvider, JiraDataProvider>();
            // Plain Register uses Simple Injector's default transient lifestyle, so each
            // resolution builds a new JiraRestDataProvider.
            container.Register<IJiraRestDataProvider, JiraRestDataProvider>();
            // There is one JiraCloudAddOnProviderFactory for the whole container, while
            // JiraCloudAddOnProvider is registered for scope on the next line.
            container.RegisterSingleton<IJiraCloudAddOnProviderFactory, JiraCloudAddOnProviderFactory>();
            container.RegisterForScope<IJiraCloudAddOnProvider, JiraCloudAddOnProvider>();
            container.RegisterSingleton<IJiraMapper, JiraMapper>();
            container.RegisterForScope<IProjectValidator, ProjectValidator>();
            container.RegisterSingleton<IJiraJWTAuthentificator, JWTAuthentificator>();
            container.RegisterSingleton<IInfoProvider, AssemblyInfoProvider>();
            container.RegisterForScope<IServiceHelpers, ServiceHelpers>();
            // JiraConnectorClient is created once and shared by every caller for the life of the
            // container.
            container.RegisterSingleton<IJiraConnectorClient, JiraConnectorClient>();
            container.RegisterForScope<IIntegrationStorageHelper, IntegrationStorageHelper>();
            container.RegisterForScope<IFieldMappingChecker, FieldMappingChecker>();
            container.RegisterSingleton<IUnicodeHelper, UnicodeHelper>();
            container.RegisterSingleton<IHtmlConverterHelper, HtmlConverterHelper>();
            // These task and resolver classes are registered as concrete types, so they are
            // resolved by class with no interface in between.
            container.RegisterForScope<CacheInvalidationTask>();
            container.RegisterForScope<PreferencesInvalidationTask>();
            container.RegisterForScope<PersonLoginsTask>();
            container.RegisterForScope<TestRunResolver>();
            container.RegisterForScope<IAuthHelper, AuthHelper>();

            // The three override helpers run after the registrations above. Each one turns
            // overriding on, replaces its entries, and turns it off again before returning.
            OverrideBizLogic(container);
            OverrideManagers(container);
            OverrideRepositories(container);

            // Logging and notification services are replaced last. InternalApiLogManager is the
            // same type that InitCaching builds by hand for its Redis error message.
            container.Options.AllowOverridingRegistrations = true;
            container.RegisterSingleton<ILogManager, InternalApiLogManager>();
            container.RegisterSingleton<IConnectLogManager, NewConnectorLogManager>();
            // Notifications go through QueuedNotificationSender, replacing any earlier
            // INotificationSender registration.
            container.RegisterForScope<INotificationSender, QueuedNotificationSender>();
            container.Options.AllowOverridingRegistrations = false;
        }

        /// <summary>
        /// Replaces IPreferenceRepository with PreferenceRepositoryNoProcedures, the only
        /// repository replaced here.
        /// </summary>
        private static void OverrideRepositories(Container container)
        {
            container.Options.AllowOverridingRegistrations = true;
            container.RegisterForScope<IPreferenceRepository, PreferenceRepositoryNoProcedures>();
            // Each override helper resets the flag itself, so it can be called alone without
            // leaving overriding on.
            container.Options.AllowOverridingRegistrations = false;
        }

        /// <summary>
        /// Replaces three manager-level services: IAuditManager with AuditManagerStub,
        /// ISecurityProvider with ContextSecurityProvider from ZALNETIA.Core.Business.Security, and
        /// IPreferenceManager with PreferenceManagerCacheOptimized.
        /// </summary>
        private static void OverrideManagers(Container container)
        {
            container.Options.AllowOverridingRegistrations = true;
            container.RegisterForScope<IAuditManager, AuditManagerStub>();
            container.RegisterForScope<ISecurityProvider, ZALNETIA.Core.Business.Security.ContextSecurityProvider>();
            // Registration only records the mapping, and dependencies are looked up at resolve
            // time. So registering this manager before InitCaching does not stop it from getting
            // the cache services InitCaching registers later.
            container.RegisterForScope<IPreferenceManager, PreferenceManagerCacheOptimized>();
            container.Options.AllowOverridingRegistrations = false;
        }

        /// <summary>
        /// Inside an ASP.NET request HttpContext.Current is set, so the predicate is false and
        /// WebRequestLifestyle applies. Without an HttpContext the predicate is true and
        /// AsyncScopedLifestyle applies, which needs a scope opened with
        /// AsyncScopedLifestyle.BeginScope before scoped services are resolved.
        /// </summary>
        public static void SetLifestyle(Container container)
        {
            // Set the default lifetime to "hybrid", which means a scoped lifetime when in the context
            // of a web request, and the async scoped lifestyle otherwise.
            container.Options.DefaultScopedLifestyle = Lifestyle.CreateHybrid(
                () => HttpContext.Current == null,
                new AsyncScopedLifestyle(),
                new WebRequestLifestyle());
        }

        /// <summary>
        /// Replaces IBizLogic&lt;T&gt; for sixteen entity types and registers IDomainValidator for
        /// TestRunResult and List.
        /// </summary>
        private static void OverrideBizLogic(Container container)
        {
            // The entity helpers do not touch the flag, so it stays on for all sixteen calls and
            // is switched off once at the end.
            container.Options.AllowOverridingRegistrations = true;
            BizLogicForDefect(container);
            BizLogicForRequirement(container);
            BizLogicForNote(container);
            BizLogicForFileAttachment(container);
            BizLogicForRelease(container);
            BizLogicForTest(container);
            BizLogicForTestStep(container);
            BizLogicForAutomation(container);
            BizLogicForTestSet(container);
            BizLogicForTestSetItem(container);
            BizLogicForTestConfiguration(container);
            BizLogicForTestSchedule(container);
            BizLogicForTestHost(container);
            BizLogicForTestRunResult(container);
            BizLogicForProjectTask(container);
            BizLogicForList(container);
            container.Options.AllowOverridingRegistrations = false;
        }

        #region BizLogic private methods helpers

        /// <summary>
        /// Each helper registers a delegate, so the BizLogic and its rules are created only when
        /// IBizLogic&lt;Defect&gt; is resolved, and each GetInstance inside follows that rule
        /// type's own registration. Defect has the longest list in this file, at thirty rules. Four
        /// of them are the Defect-only resolved, unresolved, closed and unclosed rules, and
        /// CopyEmbeddedAttachmentsInRteFields also appears only here.
        /// </summary>
        private static void BizLogicForDefect(Container container) => container.RegisterForScope<IBizLogic<Defect>>(() =>
            new BizLogic<Defect>(
                container.GetInstance<CurrentProjectFilter<Defect>>(),
                container.GetInstance<OrComposite<Defect>>(),
                container.GetInstance<SetDateUpdated<Defect>>(),
                container.GetInstance<SetDateOpened<Defect>>(),
                container.GetInstance<SetCreateUserId<Defect>>(),
                container.GetInstance<SetOwnerUserId<Defect>>(),
                container.GetInstance<SetUpdateUserId<Defect>>(),
                container.GetInstance<DefectResolved>(),
                container.GetInstance<DefectUnresolved>(),
                container.GetInstance<DefectClosed>(),
                container.GetInstance<DefectUnclosed>(),
                container.GetInstance<CalcPctCompleteByEstHrsRemaining<Defect>>(),
                container.GetInstance<CalcEstHrsRemainingByPctComplete<Defect>>(),
                container.GetInstance<AdjustPlanningValues<Defect>>(),
                container.GetInstance<DeleteSubEntities<Defect, Note>>(),
                container.GetInstance<DeleteSubEntities<Defect, FileAttachment>>(),
                container.GetInstance<DeleteLinkedItems<Defect>>(),
                container.GetInstance<StatusTemporalTransition<Defect>>(),
                container.GetInstance<SetAssigneeByStatus<Defect>>(),
                container.GetInstance<ProcessImagesInRteFields<Defect>>(),
                container.GetInstance<CopyEmbeddedAttachmentsInRteFields>(),
                container.GetInstance<CloneEntityAttributes<Defect>>(),
                container.GetInstance<UpdateAuditAfterBulkMoveToProject<Defect>>(),
                container.GetInstance<WriteFastEditAudit<Defect>>(),
                container.GetInstance<WriteSourceIdNotes<Defect>>(),
                container.GetInstance<WriteAuditAsync<Defect>>(),
                container.GetInstance<WriteCustomFieldValues<Defect>>(),
                container.GetInstance<SendPlanningStatusChangedNotification<Defect>>(),
                container.GetInstance<SendNotificationForDefect>(),
                container.GetInstance<SendAlertAsync<Defect>>()));

        /// <summary>
        /// Requirement follows the Defect list but adds AutoNumberingTitle and RequirementClosed.
        /// It has none of the four Defect state rules and no CopyEmbeddedAttachmentsInRteFields.
        /// </summary>
        private static void BizLogicForRequirement(Container container) =>
          container.RegisterForScope<IBizLogic<Requirement>>(() =>
            new BizLogic<Requirement>(
                 container.GetInstance<CurrentProjectFilter<Requirement>>(),
                 container.GetInstance<OrComposite<Requirement>>(),
                 container.GetInstance<SetDateUpdated<Requirement>>(),
                 container.GetInstance<SetDateOpened<Requirement>>(),
                 container.GetInstance<CalcPctCompleteByEstHrsRemaining<Requirement>>(),
                 container.GetInstance<CalcEstHrsRemainingByPctComplete<Requirement>>(),
                 container.GetInstance<AdjustPlanningValues<Requirement>>(),
                 container.GetInstance<RequirementClosed>(),
                 container.GetInstance<SetOwnerUserId<Requirement>>(),
                 container.GetInstance<SetUpdateUserId<Requirement>>(),
                 container.GetInstance<SetCreateUserId<Requirement>>(),
                 container.GetInstance<AutoNumberingTitle>(),
                 container.GetInstance<DeleteSubEntities<Requirement, Note>>(),
                 container.GetInstance<DeleteSubEntities<Requirement, FileAttachment>>(),
                 container.GetInstance<DeleteLinkedItems<Requirement>>(),
                 container.GetInstance<StatusTemporalTransition<Requirement>>(),
                 container.GetInstance<SetAssigneeByStatus<Requirement>>(),
                 container.GetInstance<ProcessImagesInRteFields<Requirement>>(),
                 container.GetInstance<CloneEntityAttributes<Requirement>>(),
                 container.GetInstance<UpdateAuditAfterBulkMoveToProject<Requirement>>(),
                 container.GetInstance<WriteAuditAsync<Requirement>>(),
                 container.GetInstance<WriteFastEditAudit<Requirement>>(),
                 container.GetInstance<WriteSourceIdNotes<Requirement>>(),
                 container.GetInstance<WriteCustomFieldValues<Requirement>>(),
                 container.GetInstance<SendPlanningStatusChangedNotification<Requirement>>(),
                 container.GetInstance<SendNotificationForRequirement>(),
                 container.GetInstance<SendAlertAsync<Requirement>>()));

        /// <summary>
        /// Notes are child records. They are narrowed by ParentEntityInfoFilter instead of a
        /// project filter and take their foreign key from the context through SetFKIdFromContext,
        /// and UpdateParent is among their rules.
        /// </summary>
        private static void BizLogicForNote(Container container) => container.RegisterForScope<IBizLogic<Note>>(() =>
            new BizLogic<Note>(
                container.GetInstance<ParentEntityInfoFilter<Note>>(),
                container.GetInstance<SetDateUpdated<Note>>(),
                container.GetInstance<SetFKIdFromContext<Note>>(),
                container.GetInstance<SetUpdateUserId<Note>>(),
                container.GetInstance<SetNotesTypeCode>(),
                container.GetInstance<SetNoteSeq>(),
                container.GetInstance<WriteAuditAsync<Note>>(),
                container.GetInstance<UpdateParent<Note>>(),
                container.GetInstance<SendNotificationForNote>()));

        /// <summary>
        /// File attachments use the same child pattern as notes. They add rules for the default
        /// title, file format code, file name, and project and department.
        /// </summary>
        private static void BizLogicForFileAttachment(Container container) =>
            container.RegisterForScope<IBizLogic<FileAttachment>>(() =>
                new BizLogic<FileAttachment>(
                    container.GetInstance<ParentEntityInfoFilter<FileAttachment>>(),
                    container.GetInstance<SetDateUpdated<FileAttachment>>(),
                    container.GetInstance<SetFKIdFromContext<FileAttachment>>(),
                    container.GetInstance<SetUpdateUserId<FileAttachment>>(),
                    container.GetInstance<SetAttachmentTypeCode>(),
                    container.GetInstance<SetAttachmentSeq>(),
                    container.GetInstance<SetAttachmentDefaultTitle>(),
                    container.GetInstance<SetAttachmentFileFormatCode>(),
                    container.GetInstance<AdjustAttachmentFileName>(),
                    container.GetInstance<SetAttachmentProjectAndDept>(),
                    container.GetInstance<WriteAuditAsync<FileAttachment>>(),
                    container.GetInstance<UpdateParent<FileAttachment>>(),
                    container.GetInstance<SendNotificationForAttachment>()));

        /// <summary>
        /// Release is the only entity here with SetReleaseId, SetSeqNumForRelease, SetIsActive,
        /// RemoveChildReleases and UpdateReleaseStats. Like Test, TestSet, TestConfiguration,
        /// TestSchedule, ProjectTask and List, it uses SendNotificationNoHistory rather than an
        /// entity-specific sender.
        /// </summary>
        private static void BizLogicForRelease(Container container) => container.RegisterForScope<IBizLogic<Release>>(() =>
          new BizLogic<Release>(
            container.GetInstance<CurrentProjectFilter<Release>>(),
            container.GetInstance<OrComposite<Release>>(),
            container.GetInstance<SetDateUpdated<Release>>(),
            container.GetInstance<SetProjectFromContext<Release>>(),
            container.GetInstance<SetCreateUserId<Release>>(),
            container.GetInstance<SetOwnerUserId<Release>>(),
            container.GetInstance<SetUpdateUserId<Release>>(),
            container.GetInstance<SetReleaseId>(),
            container.GetInstance<SetSeqNumForRelease>(),
            container.GetInstance<SetIsActive>(),
            container.GetInstance<RemoveChildReleases>(),
            container.GetInstance<DeleteSubEntities<Release, Note>>(),
            container.GetInstance<DeleteSubEntities<Release, FileAttachment>>(),
            container.GetInstance<DeleteLinkedItems<Release>>(),
            container.GetInstance<StatusTemporalTransition<Release>>(),
            container.GetInstance<SetAssigneeByStatus<Release>>(),
            container.GetInstance<ProcessImagesInRteFields<Release>>(),
            container.GetInstance<WriteAuditAsync<Release>>(),
            container.GetInstance<WriteCustomFieldValues<Release>>(),
            container.GetInstance<UpdateReleaseStats>(),
            container.GetInstance<SendNotificationNoHistory<Release>>(),
            container.GetInstance<SendAlertAsync<Release>>()));

          /// <summary>
          /// InvalidateTestSetItemsCache exists in both the imported Test.Post and TestStep.Post
          /// namespaces, so each helper names its own class by full namespace to avoid an ambiguous
          /// reference. Test also removes version history, steps and automations among its rules.
          /// </summary>
          private static void BizLogicForTest(Container container) => container.RegisterForScope<IBizLogic<Test>>(() =>
            new BizLogic<Test>(
              container.GetInstance<CurrentProjectFilter<Test>>(),
              container.GetInstance<OrComposite<Test>>(),
              container.GetInstance<SetDateUpdated<Test>>(),
              container.GetInstance<SetCreateUserId<Test>>(),
              container.GetInstance<SetOwnerUserId<Test>>(),
              container.GetInstance<SetUpdateUserId<Test>>(),
              container.GetInstance<DeleteSubEntities<Test, Note>>(),
              container.GetInstance<DeleteSubEntities<Test, FileAttachment>>(),
              container.GetInstance<DeleteLinkedItems<Test>>(),
              container.GetInstance<SetProjectFromContext<Test>>(),
              container.GetInstance<RemoveTestVersionHistory>(),
              container.GetInstance<RemoveTestSteps>(),
              container.GetInstance<RemoveTestAutomations>(),
              container.GetInstance<StatusTemporalTransition<Test>>(),
              container.GetInstance<SetAssigneeByStatus<Test>>(),
              container.GetInstance<ProcessImagesInRteFields<Test>>(),
              container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Test.Post.InvalidateTestSetItemsCache>(),
              container.GetInstance<CloneEntityAttributes<Test>>(),
              container.GetInstance<AddNewTestVersion>(),
              container.GetInstance<WriteCustomFieldValues<Test>>(),
              container.GetInstance<WriteAuditAsync<Test>>(),
              container.GetInstance<WriteFastEditAudit<Test>>(),
              container.GetInstance<WriteSourceIdNotes<Test>>(),
              container.GetInstance<SendNotificationNoHistory<Test>>(),
              container.GetInstance<SendAlertAsync<Test>>()));

          /// <summary>
          /// TestStep is narrowed by both the current test id and the current project. Its
          /// DeleteAttachments is fully qualified because Automation.Pre has a class with the same
          /// name.
          /// </summary>
          private static void BizLogicForTestStep(Container container) => container.RegisterForScope<IBizLogic<TestStep>>(() =>
            new BizLogic<TestStep>(
              container.GetInstance<CurrentTestIdFilter<TestStep>>(),
              container.GetInstance<CurrentProjectFilter<TestStep>>(),
              container.GetInstance<SetDateUpdated<TestStep>>(),
              container.GetInstance<SetTestFromContext<TestStep>>(),
              container.GetInstance<SetCreateUserId<TestStep>>(),
              container.GetInstance<SetUpdateUserId<TestStep>>(),
              container.GetInstance<UpdateSeqForExistingSteps>(),
              container.GetInstance<SetTestStepSeq>(),
              container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre.DeleteAttachments>(),
              container.GetInstance<ProcessImagesInTestStepFields>(),
              container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post.InvalidateTestSetItemsCache>(),
              container.GetInstance<UpdateIsTokenized>(),
              container.GetInstance<SendAlertAsyncForTest>(),
              container.GetInstance<WriteAuditAsync<TestStep>>(),
              container.GetInstance<SendNotificationForTest>()));

          /// <summary>
          /// Automation has no project filter; CurrentTestIdFilter is its only filter rule.
          /// </summary>
          private static void BizLogicForAutomation(Container container) => container.RegisterForScope<IBizLogic<Automation>>(() =>
            new BizLogic<Automation>(
              container.GetInstance<CurrentTestIdFilter<Automation>>(),
              container.GetInstance<SetDateUpdated<Automation>>(),
              container.GetInstance<SetTestFromContext<Automation>>(),
              container.GetInstance<SetDateOpened<Automation>>(),
              container.GetInstance<SetUpdateUserId<Automation>>(),
              container.GetInstance<SetCreateUserId<Automation>>(),
              container.GetInstance<ZALNETIA.Core.Manager.BizLogic.Rules.Automation.Pre.DeleteAttachments>(),
              container.GetInstance<WriteAuditAsync<Automation>>(),
              container.GetInstance<UpdateAttachments>()));

          /// <summary>
          /// TestSet carries the same three planning calculations as Defect, Requirement and
          /// ProjectTask, and DeleteTestSetItems is among its rules.
          /// </summary>
          private static void BizLogicForTestSet(Container container) => container.RegisterForScope<IBizLogic<TestSet>>(() =>
            new BizLogic<TestSet>(
              container.GetInstance<CurrentProjectFilter<TestSet>>(),
              container.GetInstance<OrComposite<TestSet>>(),
              container.GetInstance<SetDateUpdated<TestSet>>(),
              container.GetInstance<CalcPctCompleteByEstHrsRemaining<TestSet>>(),
              container.GetInstance<CalcEstHrsRemainingByPctComplete<TestSet>>(),
              container.GetInstance<AdjustPlanningValues<TestSet>>(),
              container.GetInstance<SetCreateUserId<TestSet>>(),
              container.GetInstance<SetOwnerUserId<TestSet>>(),
              container.GetInstance<SetUpdateUserId<TestSet>>(),
              container.GetInstance<SetExecutionTypeForTestSet>(),
              container.GetInstance<StatusTemporalTransition<TestSet>>(),
              container.GetInstance<DeleteTestSetItems>(),
              container.GetInstance<DeleteSubEntities<TestSet, Note>>(),
              container.GetInstance<DeleteSubEntities<TestSet, FileAttachment>>(),
              container.GetInstance<DeleteLinkedItems<TestSet>>(),
              container.GetInstance<SetAssigneeByStatus<TestSet>>(),
              container.GetInstance<ProcessImagesInRteFields<TestSet>>(),
              container.GetInstance<CloneEntityAttributes<TestSet>>(),
              container.GetInstance<WriteCustomFieldValues<TestSet>>(),
              container.GetInstance<WriteAuditAsync<TestSet>>(),
              container.GetInstance<WriteFastEditAudit<TestSet>>(),
              container.GetInstance<WriteSourceIdNotes<TestSet>>(),
              container.GetInstance<SendNotificationNoHistory<TestSet>>(),
              container.GetInstance<SendAlertAsync<TestSet>>()));

          /// <summary>
          /// TestSetItem is narrowed by project and by CurrentTestSetIdFilter. Its two sequence
          /// rules, UpdateSeqForExixstingTestSetItems and then SetSeqForTestSetItem, come in the
          /// same order as the TestStep pair.
          /// </summary>
          private static void BizLogicForTestSetItem(Container container) => container.RegisterForScope<IBizLogic<TestSetItem>>(() =>
            new BizLogic<TestSetItem>(
              container.GetInstance<CurrentProjectFilter<TestSetItem>>(),
              container.GetInstance<CurrentTestSetIdFilter>(),
              container.GetInstance<OrComposite<TestSetItem>>(),
              container.GetInstance<SetDateUpdated<TestSetItem>>(),
              container.GetInstance<UpdateSeqForExixstingTestSetItems>(),
              container.GetInstance<SetSeqForTestSetItem>(),
              container.GetInstance<SetCreateUserId<TestSetItem>>(),
              container.GetInstance<SetOwnerUserId<TestSetItem>>(),
              container.GetInstance<SetUpdateUserId<TestSetItem>>(),
              container.GetInstance<WriteAuditAsync<TestSetItem>>(),
              container.GetInstance<UpdateTestSet>()));

          /// <summary>
          /// TestConfiguration and List are the only two entities here that receive SetDateCreated.
          /// </summary>
          private static void BizLogicForTestConfiguration(Container container) => container.RegisterForScope<IBizLogic<TestConfiguration>>(() =>
            new BizLogic<TestConfiguration>(
              container.GetInstance<CurrentProjectFilter<TestConfiguration>>(),
              container.GetInstance<OrComposite<TestConfiguration>>(),
              container.GetInstance<SetDateCreated<TestConfiguration>>(),
              container.GetInstance<SetDateUpdated<TestConfiguration>>(),
              container.GetInstance<SetCreateUserId<TestConfiguration>>(),
              container.GetInstance<SetOwnerUserId<TestConfiguration>>(),
              container.GetInstance<SetUpdateUserId<TestConfiguration>>(),
              container.GetInstance<DeleteSubEntities<TestConfiguration, Note>>(),
              container.GetInstance<DeleteSubEntities<TestConfiguration, FileAttachment>>(),
              container.GetInstance<DeleteLinkedItems<TestConfiguration>>(),
              container.GetInstance<ProcessImagesInRteFields<TestConfiguration>>(),
              container.GetInstance<CloneEntityAttributes<TestConfiguration>>(),
              container.GetInstance<UpdateAuditAfterBulkMoveToProject<TestConfiguration>>(),
              container.GetInstance<WriteAuditAsync<TestConfiguration>>(),
              container.GetInstance<WriteFastEditAudit<TestConfiguration>>(),
              container.GetInstance<WriteSourceIdNotes<TestConfiguration>>(),
              container.GetInstance<WriteCustomFieldValues<TestConfiguration>>(),
              container.GetInstance<SendNotificationNoHistory<TestConfiguration>>()));

          /// <summary>
          /// Besides the shared project, audit and notification rules, TestSchedule adds
          /// UpdateTestRunsBeforeDeleteTestSchedule and SetLastScheduleDate.
          /// </summary>
          private static void BizLogicForTestSchedule(Container container) => container.RegisterForScope<IBizLogic<TestSchedule>>(() =>
            new BizLogic<TestSchedule>(
              container.GetInstance<CurrentProjectFilter<TestSchedule>>(),
              container.GetInstance<OrComposite<TestSchedule>>(),
              container.GetInstance<SetDateUpdated<TestSchedule>>(),
              container.GetInstance<SetCreateUserId<TestSchedule>>(),
              container.GetInstance<SetOwnerUserId<TestSchedule>>(),
              container.GetInstance<SetUpdateUserId<TestSchedule>>(),
              container.GetInstance<SetDateOpened<TestSchedule>>(),
              container.GetInstance<UpdateTestRunsBeforeDeleteTestSchedule>(),
              container.GetInstance<SetLastScheduleDate>(),
              container.GetInstance<DeleteSubEntities<TestSchedule, Note>>(),
              container.GetInstance<DeleteSubEntities<TestSchedule, FileAttachment>>(),
              container.GetInstance<DeleteLinkedItems<TestSchedule>>(),
              container.GetInstance<ProcessImagesInRteFields<TestSchedule>>(),
              container.GetInstance<CloneEntityAttributes<TestSchedule>>(),
              container.GetInstance<WriteCustomFieldValues<TestSchedule>>(),
              container.GetInstance<WriteAuditAsync<TestSchedule>>(),
              container.GetInstance<SendNotificationNoHistory<TestSchedule>>(),
              container.GetInstance<SendAlertAsync<TestSchedule>>()));

          /// <summary>
          /// TestHost is narrowed by department and by creator rather than by project. Its rules
          /// include SetHostAssignee, SetSecurityToken, and updates to test runs and test run items
          /// before a host is deleted.
          /// </summary>
          private static void BizLogicForTestHost(Container container) => container.RegisterForScope<IBizLogic<TestHost>>(() =>
            new BizLogic<TestHost>(
              container.GetInstance<CurrentDeptFilter<TestHost>>(),
              container.GetInstance<IsCreatorFilter<TestHost>>(),
              container.GetInstance<SetDateUpdated<TestHost>>(),
              container.GetInstance<SetCreateUserId<TestHost>>(),
              container.GetInstance<SetDateOpened<TestHost>>(),
              container.GetInstance<SetUpdateUserId<TestHost>>(),
              container.GetInstance<SetHostAssignee>(),
              container.GetInstance<SetSecurityToken>(),
              container.GetInstance<DeleteSubEntities<TestHost, Note>>(),
              container.GetInstance<DeleteSubEntities<TestHost, FileAttachment>>(),
              container.GetInstance<DeleteLinkedItems<TestHost>>(),
              container.GetInstance<UpdateTestRunsBeforeDeleteTestHost>(),
              container.GetInstance<UpdateTestRunItemsBeforeDeleteTestHost>(),
              container.GetInstance<ProcessImagesInRteFields<TestHost>>(),
              container.GetInstance<WriteCustomFieldValues<TestHost>>(),
              container.GetInstance<WriteAuditAsync<TestHost>>(),
              container.GetInstance<SendNotificationForTestHost>()));

          /// <summary>
          /// TestRunResult gets both a validator and a biz-logic registration. The two delegates
          /// are independent, so either one can be resolved without the other.
          /// </summary>
          private static void BizLogicForTestRunResult(Container container)
          {
            // The request context and the six checks are resolved again every time this delegate
            // runs. The checks cover read access, edit-during-run security, the run id, whether
            // the run item is in the current run, the fields and the status code.
            container.RegisterForScope<IDomainValidator<TestRunResult>>(() =>
              new DomainValidator<TestRunResult, int>(
                container.GetInstance<ILorbevelRequestContext>(),
                container.GetInstance<CheckTestReadAccess<TestRunResult>>(),
                container.GetInstance<CheckAllowEditDuringRunSecurity>(),
                container.GetInstance<CheckTestRunId<TestRunResult>>(),
                container.GetInstance<CheckExistenceOfTestRunItemInCurrentTestRun>(),
                container.GetInstance<CheckFieldsForTestRunResult>(),
                container.GetInstance<CheckStatusCodeForTestRunResult>()));

               // The TestRunResult biz logic has five rules: two filters, attachment deletion and
               // two RTE and image processing rules. There are no audit or notification rules
               // among them.
               container.RegisterForScope<IBizLogic<TestRunResult>>(() =>
                 new BizLogic<TestRunResult>(
                   container.GetInstance<CurrentProjectFilter<TestRunResult>>(),
                   container.GetInstance<CurrentTestRunItemIdFilter>(),
                   container.GetInstance<DeleteSubEntities<TestRunResult, FileAttachment>>(),
                   container.GetInstance<ProcessRteFieldsInTestRunResult>(),
                   container.GetInstance<ProcessImagesInTestRunResultFields>()));
          }

          /// <summary>
          /// ProjectTask combines the project filter with TaskTypeCodeFilterForProjectTask, and
          /// fills defaults through SetDefaultValuesForSomeFieldsOfProjectTask.
          /// </summary>
          private static void BizLogicForProjectTask(Container container) => container.RegisterForScope<IBizLogic<ProjectTask>>(() =>
            new BizLogic<ProjectTask>(
              container.GetInstance<CurrentProjectFilter<ProjectTask>>(),
              container.GetInstance<TaskTypeCodeFilterForProjectTask>(),
              container.GetInstance<OrComposite<ProjectTask>>(),
              container.GetInstance<SetDateUpdated<ProjectTask>>(),
              container.GetInstance<SetProjectFromContext<ProjectTask>>(),
              container.GetInstance<SetOwnerUserId<ProjectTask>>(),
              container.GetInstance<SetUpdateUserId<ProjectTask>>(),
              container.GetInstance<SetDefaultValuesForSomeFieldsOfProjectTask>(),
              container.GetInstance<StatusTemporalTransition<ProjectTask>>(),
              container.GetInstance<DeleteSubEntities<ProjectTask, Note>>(),
              container.GetInstance<DeleteSubEntities<ProjectTask, FileAttachment>>(),
              container.GetInstance<DeleteLinkedItems<ProjectTask>>(),
              container.GetInstance<TaskClosed>(),
              container.GetInstance<CalcPctCompleteByEstHrsRemaining<ProjectTask>>(),
              container.GetInstance<CalcEstHrsRemainingByPctComplete<ProjectTask>>(),
              container.GetInstance<AdjustPlanningValues<ProjectTask>>(),
              container.GetInstance<ProcessImagesInRteFields<ProjectTask>>(),
              container.GetInstance<CloneEntityAttributes<ProjectTask>>(),
              container.GetInstance<UpdateAuditAfterBulkMoveToProject<ProjectTask>>(),
              container.GetInstance<WriteFastEditAudit<ProjectTask>>(),
              container.GetInstance<WriteSourceIdNotes<ProjectTask>>(),
              container.GetInstance<WriteAuditAsync<ProjectTask>>(),
              container.GetInstance<WriteCustomFieldValues<ProjectTask>>(),
              container.GetInstance<SendPlanningStatusChangedNotification<ProjectTask>>(),
              container.GetInstance<SendNotificationNoHistory<ProjectTask>>(),
              container.GetInstance<SendAlertAsync<ProjectTask>>()));

          /// <summary>
          /// List gets a validator with a single access check. Its biz logic uses
          /// WriteAudit&lt;List&gt; instead of WriteAuditAsync and its own
          /// StatusTemporalTransitionForList.
          /// </summary>
          private static void BizLogicForList(Container container)
          {
            container.RegisterForScope<IDomainValidator<List>>(() =>
              new DomainValidator<List, int>(
                container.GetInstance<ILorbevelRequestContext>(),
                container.GetInstance<CheckListAccess>()));

            // No filter rule is passed for List, so this rule list applies no project, test or
            // parent narrowing.
            container.RegisterForScope<IBizLogic<List>>(() =>
              new BizLogic<List>(
                container.GetInstance<DeleteSubEntities<List, Note>>(),
                container.GetInstance<DeleteSubEntities<List, FileAttachment>>(),
                container.GetInstance<DeleteLinkedItems<List>>(),
                container.GetInstance<SetDateUpdated<List>>(),
                container.GetInstance<SetDateOpened<List>>(),
                container.GetInstance<SetDateCreated<List>>(),
                container.GetInstance<SetCreateUserId<List>>(),
                container.GetInstance<StatusTemporalTransitionForList>(),
                container.GetInstance<ProcessImagesInRteFields<List>>(),
                container.GetInstance<WriteAudit<List>>(),
                container.GetInstance<WriteCustomFieldValues<List>>(),
                container.GetInstance<SendAlertAsync<List>>(),
                container.GetInstance<SendNotificationNoHistory<List>>()));
          }

          #endregion
        }
}
