/*
 * Fills a Funq container with the program's services and sets process-wide ServiceStack.Text
 * parsing rules. Init applies the nullable-bool deserializer and adds one per-request mapper. The
 * private Init methods each fill one layer: InitBusiness adds shared helpers and per-request
 * notification state, InitManager adds entity managers with their decorators, rule objects and
 * validators, InitServices adds mappers and per-request providers, and InitRepository adds data
 * repositories. Managers are built by wrapping a generic ManagerBase over an IDataRepository
 * registration in filtering and security decorators. The same repository classes are also
 * registered under their own interfaces for callers that query them directly. Lifetimes are set on
 * each registration: Hierarchy for shared helpers and Request for the managers and repositories.
 */
using System;
using System.Collections.Generic;
using Funq;
using ServiceStack.Text;
using AlmeVia.Service.Mapping.Common;
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Manager;
using AlmeVia.TrialSignup.Manager.Actions;
using AlmeVia.TrialSignup.Repository;
using AlmeVia.TrialSignup.Service.Entity.Mapping;

namespace AlmeVia.Service.Bootstrapper
{
    using Core = ZALNETIA.Core;
    using Common = ZALNETIA.Common;

    /// <summary>
    /// Static entry point that wires all components into one Funq container. Service registrations
    /// are lambdas or auto-wired types, so a dependency is looked up when its consumer is first
    /// resolved, not when it is registered. Because of this, the order of registrations does not
    /// need to follow the dependency order.
    /// </summary>
    public static class Bootstrapper
    {
        /// <summary>
        /// Must run before the first request is resolved. It changes the ServiceStack.Text settings
        /// for the whole process, and it adds the trial signup DTO mapper with one instance per
        /// request.
        /// </summary>
        public static void Init(Container container)
        {
            // The JsConfig settings are static and global, so they affect every ServiceStack.Text
            // deserialization in the process, not only the types registered here.
            InitSerializations();

            // Request scope gives each request its own mapper, so anything the mapper stores while
            // mapping is not seen by the next request. Services such as TestRunService resolve
            // mappers in their constructors, so this registration must be in place before the
            // first service is built.
            container.RegisterAutoWiredAs<TrialSignupDtoMapper, ITrialSignupDtoMapper>().ReusedWithin(ReuseScope.Request);
        }

        /// <summary>
        /// Sets up the parsing of nullable booleans and makes deserialization failures throw
        /// instead of being skipped.
        /// </summary>
        private static void InitSerializations()
        {
            // Applies only to bool? members. Plain bool members still use the library's default
            // parsing.
            JsConfig<bool?>.DeSerializeFn = CustomBoolDeserialization;
            // With this flag set, the ArgumentException from CustomBoolDeserialization reaches the
            // caller and is not swallowed. A value like "yes" or "1" fails the whole request
            // instead of leaving the field null.
            JsConfig.ThrowOnDeserializationError = true;
        }

        /// <summary>
        /// Json.ServiceStack bool deserialization bug workaround.
        /// Treats "" and "true" as true and "false" as false; any other value is rejected.
        /// </summary>
        private static bool? CustomBoolDeserialization(string json)
        {
            // Null, an empty string and any casing of "true" all give true. A key sent with no
            // value therefore counts as set.
            if (string.IsNullOrEmpty(json) || json.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                return true;

            // Any casing of "false" is accepted, for example "FALSE".
            if (json.Equals("false", StringComparison.InvariantCultureIgnoreCase))
                return false;

            // Every other text is rejected, including "0", "1" and strings with spaces around the
            // word, because the match is exact apart from letter case.
            throw new ArgumentException();
        }

        /// <summary>
        /// Registers crypto, configuration, security and notification services. Most use Hierarchy
        /// scope, so each is a single shared instance for the container and its children.
        /// </summary>
        private static void InitBusiness(Container container)
        {
            // One shared instance. The implementation must not keep per-request state.
            container.RegisterAutoWiredAs<Core.Business.LorbevelEncryptStrategy, Core.Contracts.Business.IEncryptStrategy>()
                .ReusedWithin(ReuseScope.Hierarchy);
            // The choice between registry and file is made once, when the factory first runs.
            // Because of the Hierarchy scope, a later change to UseRegistrySettings has no effect
            // until the container is rebuilt.
            container.Register<Core.Contracts.Business.IConfigProvider>(c =>
            {
                // Resolved inside the factory, not at registration time. IGlobalSettingsProvider
                // therefore only has to be registered before the first request for
                // IConfigProvider, not before this line runs.
                var globalSettings = c.Resolve<Common.Contracts.IGlobalSettingsProvider>();
                // The registry hive is used only when the flag is set. Otherwise the configuration
                // file path is used.
                if (globalSettings.UseRegistrySettings)
                    return new Core.Business.RegistryConfigurationProvider(globalSettings.RegistryHive);

                // Reached whenever UseRegistrySettings is false. The path is passed to the
                // provider exactly as it stands in the global settings.
                return new Core.Business.FileConfigurationProvider(globalSettings.PathToConfigurationFile);
            }).ReusedWithin(ReuseScope.Hierarchy);
			// The same concrete type is registered under two interfaces. Funq keeps a separate
			// cached instance for each service type, so the encrypt/decrypt and signing uses may
			// not share one object.
			container.RegisterAutoWiredAs<Core.Business.LorbevelCryptoObject, Core.Contracts.Business.IEncryptDecryptLibrary>()
				.ReusedWithin(ReuseScope.Hierarchy);
			container.RegisterAutoWiredAs<Core.Business.LorbevelCryptoObject, Core.Contracts.Business.ISigningLibrary>()
				.ReusedWithin(ReuseScope.Hierarchy);
			// This and the following components are shared singletons. They are resolved once and
			// reused across requests.
			container
				.RegisterAutoWiredAs<Core.Business.MasterPasswordProvider, Core.Contracts.Business.IMasterPasswordProvider>()
				.ReusedWithin(ReuseScope.Hierarchy);
			// This is the only ISecurityProvider that managers resolve from the container;
			// LinkedItemManager, TestRunItemManager and ValidationManager all take it. Every
			// SecureManager and PrivateSecureManager built in InitManager is instead given its own
			// new LorbevelSecurityProvider, so per-instance state in one never reaches the other.
			container
				.RegisterAutoWiredAs<Core.Business.Security.LorbevelSecurityProvider, Core.Contracts.Business.ISecurityProvider>()
				.ReusedWithin(ReuseScope.Hierarchy);
			container
				.RegisterAutoWiredAs<Common.PagingParamsFactory, Common.Contracts.IPagingParamsFactory>()
				.ReusedWithin(ReuseScope.Hierarchy);
			// Every request receives this same generator, so two requests can call it at the same
			// moment and it must stay correct under concurrent calls.
			container.RegisterAutoWiredAs<Core.Business.PasswordGenerator, Core.Contracts.Business.IPasswordGenerator>()
                .ReusedWithin(ReuseScope.Hierarchy);
            // RecoveryTicketManager resolves this together with ISaltGenerator below. Because one
            // instance serves all requests, the strategy must keep no state between hash calls.
            container.RegisterAutoWiredAs<Core.Business.Sha256HashStrategy, Core.Contracts.Business.IHashStrategy>()
                .ReusedWithin(ReuseScope.Hierarchy);
            // Also resolved by RecoveryTicketManager. One instance serves every request, so its
            // source of randomness is used by concurrent requests at once.
            container.RegisterAutoWiredAs<Core.Business.RandomSaltGenerator, Core.Contracts.Business.ISaltGenerator>()
                .ReusedWithin(ReuseScope.Hierarchy);
            // MembershipManager resolves this. The provider is built once, while the
            // MembershipManager that uses it is built again for each request.
            container
                .RegisterAutoWiredAs<Core.Business.legacy.ActiveDirectoryAuthProvider,
                    Core.Contracts.Business.legacy.IActiveDirectoryAuthProvider>()
                .ReusedWithin(ReuseScope.Hierarchy);
			// The queue runner is a single shared instance, so any queue it holds is common to all
			// requests.
			container.RegisterAutoWiredAs<Core.Business.ItemChangedSendQueueRunner, Core.Contracts.Business.IItemChangedSendQueueRunner>()
                .ReusedWithin(ReuseScope.Hierarchy);
            // The sender is shared, while its send context below is per request. Per-request data
            // belongs in the context, not in the sender.
            container.RegisterAutoWiredAs<Core.Business.Notifications.NotificationSender, Core.Contracts.Business.INotificationSender>()
                .ReusedWithin(ReuseScope.Hierarchy);
            // Request scope gives each request its own context, so notification data collected
            // during one request does not leak into another.
            container.RegisterAutoWiredAs<Core.Business.Notifications.NotificationSendContext, Core.Contracts.Business.INotificationSendContext>()
                .ReusedWithin(ReuseScope.Request);
        }

        /// <summary>
        /// Registers the generic managers for each entity, the decorated feature managers, the
        /// trial signup pipeline and the business-rule chains. Almost all are per request.
        /// </summary>
        private static void InitManager(Container container)
        {
            // The managers for Defect, FileAttachment, Note and Requirement also get a validator,
            // business logic and the request context. Each of those must be registered further
            // below, or resolution fails at request time.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Defect, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Defect, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Defect, int>>(),
                domainValidator: c.Resolve<Core.Contracts.Manager.Validation.IDomainValidator<Common.Domain.Defect>>(),
                bizLogic: c.Resolve<Core.Contracts.Manager.BizLogic.IBizLogic<Common.Domain.Defect>>(),
                requestContext: c.Resolve<Common.Contracts.ILorbevelRequestContext>())).ReusedWithin(ReuseScope.Request);
            // Depends on the FileAttachment validator and business logic registered near the end
            // of this method.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.FileAttachment, int>>(c => new Core.Manager.ManagerBase<Common.Domain.FileAttachment, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.FileAttachment, int>>(),
                domainValidator: c.Resolve<Core.Contracts.Manager.Validation.IDomainValidator<Common.Domain.FileAttachment>>(),
                bizLogic: c.Resolve<Core.Contracts.Manager.BizLogic.IBizLogic<Common.Domain.FileAttachment>>(),
                requestContext: c.Resolve<Common.Contracts.ILorbevelRequestContext>())).ReusedWithin(ReuseScope.Request);
            // Depends on the Note validator and business logic registered near the end of this
            // method.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Note, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Note, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Note, int>>(),
                domainValidator: c.Resolve<Core.Contracts.Manager.Validation.IDomainValidator<Common.Domain.Note>>(),
                bizLogic: c.Resolve<Core.Contracts.Manager.BizLogic.IBizLogic<Common.Domain.Note>>(),
                requestContext: c.Resolve<Common.Contracts.ILorbevelRequestContext>())).ReusedWithin(ReuseScope.Request);
            // Depends on the Requirement validator and business logic registered near the end of
            // this method.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Requirement, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Requirement, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Requirement, int>>(),
                domainValidator: c.Resolve<Core.Contracts.Manager.Validation.IDomainValidator<Common.Domain.Requirement>>(),
                bizLogic: c.Resolve<Core.Contracts.Manager.BizLogic.IBizLogic<Common.Domain.Requirement>>(),
                requestContext: c.Resolve<Common.Contracts.ILorbevelRequestContext>())).ReusedWithin(ReuseScope.Request);
            // From here on, base managers get only a repository. Any other constructor parameters
            // of ManagerBase keep their defaults.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.TestSet, int>>(c => new Core.Manager.ManagerBase<Common.Domain.TestSet, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.TestSet, int>>())).ReusedWithin(ReuseScope.Request);
            // TestSetItem keys are int, so this resolves the IDataRepository<TestSetItem, int>
            // registration from InitRepository. Funq matches the full closed generic type, and a
            // registration with another key type would not be found.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.TestSetItem, int>>(c => new Core.Manager.ManagerBase<Common.Domain.TestSetItem, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.TestSetItem, int>>())).ReusedWithin(ReuseScope.Request);
            // SecurityGroupManager takes this manager, together with ISecurityGroupPrivRepository.
            // Its repository is the SecurityGroupRepository registered under IDataRepository.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Security.SecurityGroup, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Security.SecurityGroup, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Security.SecurityGroup, int>>())).ReusedWithin(ReuseScope.Request);
            // PersonSecurityGroupManager takes this base manager and also
            // IPersonSecurityGroupRepository. Those are two registrations of
            // PersonSecurityGroupRepository, so within one request they hold different repository
            // objects.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Security.PersonSecurityGroup, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Security.PersonSecurityGroup, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Security.PersonSecurityGroup, int>>())).ReusedWithin(ReuseScope.Request);
            // Only the Metadata repository is supplied. Any project filtering or security has to
            // come from whatever wraps this manager, because none is applied at this layer.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Metadata, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Metadata, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Metadata, int>>())).ReusedWithin(ReuseScope.Request);
            // Two consumers share this manager. ITestHostManager wraps it in private security and
            // then department filtering, while IAutomationTestHostManager in the automation bridge
            // section takes it bare, so calls on that path pass through neither wrapper.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.TestHost, int>>(c => new Core.Manager.ManagerBase<Common.Domain.TestHost, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.TestHost, int>>())).ReusedWithin(ReuseScope.Request);
            // In this file the only wrapper is the SecureManager built in the IProjectManager
            // factory. Project reads are therefore secured but not filtered by project.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Project, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Project, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Project, int>>())).ReusedWithin(ReuseScope.Request);
            // Keyed by int and backed by the DeptRepository registered under IDataRepository<Dept,
            // int>, which is a separate object from the one resolved as IDeptRepository.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Dept, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Dept, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Dept, int>>())).ReusedWithin(ReuseScope.Request);
            // CustomFieldManager takes this base manager without a decorator, and receives the
            // request context as a separate argument.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.CustomField, int>>(c => new Core.Manager.ManagerBase<Common.Domain.CustomField, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.CustomField, int>>())).ReusedWithin(ReuseScope.Request);
            // TestRunService and TestRunItemService read tests through ITestRepository directly,
            // so their test lookups do not pass through this manager.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Test, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Test, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Test, int>>())).ReusedWithin(ReuseScope.Request);
            // IAutomationTestRunManager and ITestRunManager each wrap this in their own
            // SecureManager. Because Request scope caches one object per service type, both
            // wrappers sit on the same base instance within one request, as happens in
            // TestRunItemService, which uses both managers.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.TestRun, int>>(c => new Core.Manager.ManagerBase<Common.Domain.TestRun, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.TestRun, int>>())).ReusedWithin(ReuseScope.Request);
            // TestRunItemManager wraps this in SecureManager. TestRunItemService's patch and
            // upload paths reach run items only through that manager.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.TestRunItem, int>>(c => new Core.Manager.ManagerBase<Common.Domain.TestRunItem, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.TestRunItem, int>>())).ReusedWithin(ReuseScope.Request);
            // TestRunResultManager wraps this in SecureManager and also takes
            // ITestRunResultRepository, which resolves a second TestRunResultRepository object.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.TestRunResult, int>>(c => new Core.Manager.ManagerBase<Common.Domain.TestRunResult, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.TestRunResult, int>>())).ReusedWithin(ReuseScope.Request);
            // The TestStep chain built below puts the allowed-projects filter directly over this
            // manager and security outside it.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.TestStep, int>>(c => new Core.Manager.ManagerBase<Common.Domain.TestStep, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.TestStep, int>>())).ReusedWithin(ReuseScope.Request);
            // The secured and the plain automation managers both resolve this type, so within one
            // request they share one base instance; only the secured one adds a SecureManager in
            // front of it.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Automation, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Automation, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Automation, int>>())).ReusedWithin(ReuseScope.Request);
            // Audit uses Guid keys, so its repository must be registered with Guid as the key
            // type.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Audit, Guid>>(c => new Core.Manager.ManagerBase<Common.Domain.Audit, Guid>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Audit, Guid>>())).ReusedWithin(ReuseScope.Request);
            // PreferenceManager wraps this. ProjectManager, PersonSecurityGroupManager,
            // TestRunManager and MembershipManager all resolve IPreferenceManager, so within one
            // request they share one preference manager.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Preference, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Preference, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Preference, int>>())).ReusedWithin(ReuseScope.Request);
            // CompanyManager takes this manager directly, with no decorator between them.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Company, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Company, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Company, int>>())).ReusedWithin(ReuseScope.Request);
            // ValidationManager takes this base manager alongside IValidationRepository, which is
            // another registration of ValidationRepository.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Validation, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Validation, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Validation, int>>())).ReusedWithin(ReuseScope.Request);
            // RecoveryTicket uses string keys, and its repository is registered with the same key
            // type.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Security.RecoveryTicket, string>>(c => new Core.Manager.ManagerBase<Common.Domain.Security.RecoveryTicket, string>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Security.RecoveryTicket, string>>())).ReusedWithin(ReuseScope.Request);
            // PersonManager uses this manager without a security decorator. The repository under
            // it is the hand-built PersonRepository from InitRepository, which carries the
            // department relation.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Security.Person, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Security.Person, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Security.Person, int>>())).ReusedWithin(ReuseScope.Request);
            // FolderManager places the entity-code filter directly over this manager and the
            // allowed-projects filter outside that.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Folder, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Folder, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Folder, int>>())).ReusedWithin(ReuseScope.Request);
            // ReleaseManager places the current-project filter over this manager and the private
            // security check outside it.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Release, int>>(c => new Core.Manager.ManagerBase<Common.Domain.Release, int>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Release, int>>())).ReusedWithin(ReuseScope.Request);
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.Audit, Guid>>(c => new Core.Manager.ManagerBase<Common.Domain.Audit, Guid>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Audit, Guid>>()))
				.ReusedWithin(ReuseScope.Request);
			// LinkedItemManager wraps this in the current-project filter and private security. It
			// also receives the shared ISecurityProvider, the LinkedItem rules and the LinkedItem
			// validator separately.
			container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.LinkedItem, int>>(c => new Core.Manager.ManagerBase<Common.Domain.LinkedItem, int>(
				dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.LinkedItem, int>>()))
				.ReusedWithin(ReuseScope.Request);
			// DbLogManager takes this base manager and also IDbLogRepository.
			container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.DbLog, int>>(c => new Core.Manager.ManagerBase<Common.Domain.DbLog, int>(
				dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.DbLog, int>>()))
				.ReusedWithin(ReuseScope.Request);
            // The history entities use Guid keys. Each is exposed below through a history manager.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.BugsHistory, Guid>>(c => new Core.Manager.ManagerBase<Common.Domain.BugsHistory, Guid>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.BugsHistory, Guid>>()))
                .ReusedWithin(ReuseScope.Request);
            // Keyed by Guid, like the AttachmentsHistory repository it resolves.
            // AttachmentsHistoryManager below is its only consumer in this file.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.AttachmentsHistory, Guid>>(c => new Core.Manager.ManagerBase<Common.Domain.AttachmentsHistory, Guid>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.AttachmentsHistory, Guid>>()))
                .ReusedWithin(ReuseScope.Request);
            // Keyed by Guid. NotesHistoryManager below wraps it.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.NotesHistory, Guid>>(c => new Core.Manager.ManagerBase<Common.Domain.NotesHistory, Guid>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.NotesHistory, Guid>>()))
                .ReusedWithin(ReuseScope.Request);
            // Keyed by Guid. RequirementsHistoryManager below wraps it.
            container.Register<Core.Contracts.Manager.IManagerContract<Common.Domain.RequirementsHistory, Guid>>(c => new Core.Manager.ManagerBase<Common.Domain.RequirementsHistory, Guid>(
                dataRepository: c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.RequirementsHistory, Guid>>()))
                .ReusedWithin(ReuseScope.Request);


			// Project managers
			container.RegisterAutoWiredAs<Core.Manager.Helpers.ContextSecurityHelper, Core.Contracts.Manager.Helpers.IContextSecurityHelper>()
				.ReusedWithin(ReuseScope.Request);

			// The decorators are nested from the inside out. Entity code filtering wraps the base
			// Folder manager, and the project filter wraps that. Calls therefore pass through the
			// project filter first.
			container.Register<Core.Contracts.Manager.IFolderManager>(c => new Core.Manager.FolderManager(
				new Core.Manager.FilteringDecorators.ProjectInAllowedFilteringManager<Common.Domain.Folder>(
					new Core.Manager.FilteringDecorators.EntityCodeFilteringManager<Common.Domain.Folder>(
						c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Folder, int>>(),
						c.Resolve<Common.Contracts.ILorbevelRequestContext>()), c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
				c.Resolve<Core.Contracts.Repository.IFolderRepository>()))
				.ReusedWithin(ReuseScope.Request);

			// Wraps the undecorated SecurityGroup base manager, so no project or entity filtering
			// is applied here.
			container.Register<Core.Contracts.Manager.ISecurityGroupManager>(c => new Core.Manager.SecurityGroupManager(
				c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Security.SecurityGroup, int>>(),
				c.Resolve<Core.Contracts.Repository.ISecurityGroupPrivRepository>()))
				.ReusedWithin(ReuseScope.Request);

			// Auto-wired, so its constructor arguments are resolved from this container when it is
			// first built. TestRunManager resolves IMetadataManager.
			container.RegisterAutoWiredAs<Core.Manager.MetadataManager, Core.Contracts.Manager.IMetadataManager>()
				.ReusedWithin(ReuseScope.Request);

			container.RegisterAutoWiredAs<Core.Manager.GridManager, Core.Contracts.Manager.IGridManager>()
				.ReusedWithin(ReuseScope.Request);

			// Note chain: base manager, then FK id and entity code filtering, then private
			// security. The security provider is created directly here rather than resolved from
			// the container, so this instance is separate from the shared ISecurityProvider.
			container.Register<Core.Contracts.Manager.INotesManager>(c =>
				new Core.Manager.NotesManager(
					c.Resolve<Core.Contracts.Repository.IDeletedNotesRepository>(),
					new Core.Manager.PrivateSecureManager<Common.Domain.Note>(
						new Core.Manager.FilteringDecorators.FKIdAndEntityCodeFilteringManager<Common.Domain.Note>(
							c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Note, int>>(),
							c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
						new Core.Business.Security.LorbevelSecurityProvider())))
				.ReusedWithin(ReuseScope.Request);

			// The LinkedItem manager gets two security providers: a new one inside the
			// PrivateSecureManager, and the container's shared ISecurityProvider.
			container.Register<Core.Contracts.Manager.ILinkedItemManager>(c =>
				new Core.Manager.LinkedItemManager(
					new Core.Manager.PrivateSecureManager<Common.Domain.LinkedItem>(
						new Core.Manager.FilteringDecorators.CurrentProjectFilteringManager<Common.Domain.LinkedItem>(
							c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.LinkedItem, int>>(),
							c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
						new Core.Business.Security.LorbevelSecurityProvider()),
					c.Resolve<Core.Contracts.Repository.ILinkedItemRepository>(),
					c.Resolve<Core.Contracts.Business.ISecurityProvider>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
					c.Resolve<Core.Contracts.Repository.IListRepository>(),
					c.Resolve<Core.Contracts.Manager.BizLogic.IBizLogic<Common.Domain.LinkedItem>>(),
					c.Resolve<Core.Contracts.Manager.Validation.IDomainValidator<Common.Domain.LinkedItem>>(),
					c.Resolve<Core.Contracts.Caching.IQacRepositoryCache>()
				))
				.ReusedWithin(ReuseScope.Request);

			// Defect reads are filtered to the current project before the private security check
			// runs.
			container.Register<Core.Contracts.Manager.IDefectManager>(c =>
				new Core.Manager.DefectManager(
					c.Resolve<Core.Contracts.Repository.IDeletedDefectsRepository>(),
					new Core.Manager.PrivateSecureManager<Common.Domain.Defect>(
						new Core.Manager.FilteringDecorators.CurrentProjectFilteringManager<Common.Domain.Defect>(
							c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Defect, int>>(),
							c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
						new Core.Business.Security.LorbevelSecurityProvider()),
					c.Resolve<Core.Contracts.Repository.IDefectRepository>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
					c.Resolve<Common.Contracts.IScopeSupportProvider>()
				))
				.ReusedWithin(ReuseScope.Request);

			// Same chain as Defect, applied to Release.
			container.Register<Core.Contracts.Manager.IReleaseManager>(c =>
				new Core.Manager.ReleaseManager(
					new Core.Manager.PrivateSecureManager<Common.Domain.Release>(
						new Core.Manager.FilteringDecorators.CurrentProjectFilteringManager<Common.Domain.Release>(
							c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Release, int>>(),
							c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
						new Core.Business.Security.LorbevelSecurityProvider())
					))
				.ReusedWithin(ReuseScope.Request);

			// Same chain as Defect, applied to Requirement, plus the repository of deleted
			// requirements.
			container.Register<Core.Contracts.Manager.IRequirementManager>(c =>
				new Core.Manager.RequirementManager(
					c.Resolve<Core.Contracts.Repository.IDeletedRequirementsRepository>(),
					new Core.Manager.PrivateSecureManager<Common.Domain.Requirement>(
						new Core.Manager.FilteringDecorators.CurrentProjectFilteringManager<Common.Domain.Requirement>(
							c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Requirement, int>>(),
							c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
						new Core.Business.Security.LorbevelSecurityProvider())
					))
				.ReusedWithin(ReuseScope.Request);

			// Project uses SecureManager without a project filter. Projects themselves are not
			// limited to the current project.
			container.Register<Core.Contracts.Manager.IProjectManager>(c =>
				new Core.Manager.ProjectManager(
					new Core.Manager.SecureManager<Common.Domain.Project>(
						c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Project, int>>(),
						new Core.Business.Security.LorbevelSecurityProvider()),
					c.Resolve<Core.Contracts.Manager.IValidationManager>(),
					c.Resolve<Core.Contracts.Repository.IPersonPrivsRepository>(),
					c.Resolve<Core.Contracts.Repository.IProjectRepository>(),
					c.Resolve<Common.Contracts.IGlobalSettingsProvider>(),
					c.Resolve<Core.Contracts.Manager.IPreferenceManager>(),
					c.Resolve<Core.Contracts.Repository.IEscalationRuleRepository>(),
					c.Resolve<Core.Contracts.Repository.ICustomFieldRepository>(),
					c.Resolve<Core.Contracts.Repository.IMetadataRepository>()
					))
				.ReusedWithin(ReuseScope.Request);

			// Reads through ISysInfoRepository alone, with no base manager, decorator or request
			// context.
			container.Register<Core.Contracts.Manager.ISysInfoManager>(c => new Core.Manager.SysInfoManager(
				c.Resolve<Core.Contracts.Repository.ISysInfoRepository>()))
				.ReusedWithin(ReuseScope.Request);

			// This has many dependencies, and every one of them must be registered in this
			// container. A missing one only surfaces when ICustomFieldManager is first resolved.
			container.Register<Core.Contracts.Manager.ICustomFieldManager>(c => new Core.Manager.CustomFieldManager(
				c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.CustomField, int>>(),
				c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
				c.Resolve<Core.Contracts.Repository.ICustomFieldRepository>(),
				c.Resolve<Core.Contracts.Repository.ICustomSQLRepository>(),
				c.Resolve<Common.Contracts.IGlobalSettingsProvider>(),
				c.Resolve<Core.Contracts.Repository.ITestRunsRepository>(),
				c.Resolve<Core.Contracts.Repository.IDomainMapper>(),
				c.Resolve<Core.Contracts.Manager.IValidationManager>(),
				c.Resolve<Core.Contracts.Repository.IProjectRepository>(),
				c.Resolve<Common.Contracts.IFieldsParamsFactory>(),
				c.Resolve<Core.Contracts.Repository.IMetadataRepository>(),
				c.Resolve<Core.Contracts.Repository.IQuickFormRepository>(),
				c.Resolve<Core.Contracts.Manager.IDynamicManagerFactory>(),
				c.Resolve<Core.Contracts.Manager.ICustomFieldValuesManager>(),
				c.Resolve<Core.Contracts.Business.IDropdownSqlHelper>()))
				.ReusedWithin(ReuseScope.Request);
			// TestStep is filtered to the allowed projects, not just the current project.
			container.Register<Core.Contracts.Manager.ITestStepManager>(c =>
				new Core.Manager.TestStepManager(
					new Core.Manager.SecureManager<Common.Domain.TestStep>(
						new Core.Manager.FilteringDecorators.ProjectInAllowedFilteringManager<Common.Domain.TestStep>(
							c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.TestStep, int>>(),
							c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
						new Core.Business.Security.LorbevelSecurityProvider()),
					c.Resolve<Core.Contracts.Repository.ITestStepRepository>()))
				.ReusedWithin(ReuseScope.Request);

			// Test sets are limited to the current project inside the security check.
			// TestRunManager resolves this manager, so set lookups made through TestRunManager are
			// filtered in the same way.
			container.Register<Core.Contracts.Manager.ITestSetManager>(c =>
				new Core.Manager.TestSetManager(
					new Core.Manager.SecureManager<Common.Domain.TestSet>(
						new Core.Manager.FilteringDecorators.CurrentProjectFilteringManager<Common.Domain.TestSet>(
							c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.TestSet, int>>(),
							c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
						new Core.Business.Security.LorbevelSecurityProvider()),
					c.Resolve<Core.Contracts.Repository.ITestRepository>(),
					c.Resolve<Core.Contracts.Repository.ITestSetItemRepository>(),
					c.Resolve<Core.Contracts.Repository.ITestRunsRepository>()
				))
				.ReusedWithin(ReuseScope.Request);

			// The default test run filter wraps the security manager here. This is the reverse of
			// the other chains, where filtering sits inside security.
			container.Register<Core.Contracts.Manager.AutomationBridge.IAutomationTestRunManager>(c =>
				new Core.Manager.AutomationTestRunManager(
					new Core.Manager.FilteringDecorators.TestRunDefaultFilteringManager(
						new Core.Manager.SecureManager<Common.Domain.TestRun>(
							c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.TestRun, int>>(),
							new Core.Business.Security.LorbevelSecurityProvider()),
						c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
					c.Resolve<Core.Contracts.Manager.ITestRunItemManager>(),
					c.Resolve<Core.Contracts.Repository.ITestRunsRepository>(),
					c.Resolve<Core.Contracts.Business.INotificationSender>(),
					c.Resolve<Core.Contracts.Business.INotificationSendContext>()
					))
				.ReusedWithin(ReuseScope.Request);

			// TestRun uses security without project filtering. The other managers it needs (test
			// run items, results, attachments and so on) are resolved from their own registrations
			// and reused within the request.
			container.Register<Core.Contracts.Manager.ITestRunManager>(c =>
				new Core.Manager.TestRunManager(
					new Core.Manager.SecureManager<Common.Domain.TestRun>(
						c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.TestRun, int>>(),
						new Core.Business.Security.LorbevelSecurityProvider()),
					c.Resolve<Core.Contracts.Manager.ITestRunItemManager>(),
					c.Resolve<Core.Contracts.Manager.ITestRunResultManager>(),
					c.Resolve<Core.Contracts.Manager.IAttachmentManager>(),
					c.Resolve<Core.Contracts.Repository.ITestRunsRepository>(),
					c.Resolve<Core.Contracts.Business.INotificationSender>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
					c.Resolve<Core.Contracts.Manager.ITestSetManager>(),
					c.Resolve<Core.Contracts.Manager.ITestSetItemManager>(),
					c.Resolve<Core.Contracts.Manager.ITestStepManager>(),
					c.Resolve<Core.Contracts.Repository.ITokensRepository>(),
					c.Resolve<Core.Contracts.Manager.ICustomFieldManager>(),
					c.Resolve<Core.Contracts.Manager.IAuditNewManager>(),
					c.Resolve<Core.Contracts.Manager.IPreferenceManager>(),
					c.Resolve<Core.Contracts.Manager.IMetadataManager>(),
					c.Resolve<Core.Contracts.Manager.BizLogic.IBizLogic<Common.Domain.TestRun>>(),
					c.Resolve<Core.Contracts.Manager.Validation.IDomainValidator<Common.Domain.TestRun>>(),
					c.Resolve<Core.Contracts.Repository.ITestRepository>(),
					c.Resolve<Core.Contracts.Caching.IQacRepositoryCache>(),
					c.Resolve<Core.Contracts.Repository.ITestRunItemsRepository>(),
					c.Resolve<Core.Contracts.Repository.ITestRunResultRepository>(),
					c.Resolve<Core.Contracts.Repository.ILinkedItemRepository>(),
					c.Resolve<Core.Contracts.Repository.ICustomFieldValuesRepository>(),
					c.Resolve<Core.Contracts.Repository.ITestSetItemRepository>(),
					c.Resolve<Core.Contracts.Repository.ITestStepRepository>(),
					c.Resolve<Core.Contracts.Business.INotificationSendContext>()
					))
				.ReusedWithin(ReuseScope.Request);

			// Registered under IFFkEntCodeFPAttachmentManager. Attachments are filtered by current
			// project, then by FK id and entity code. The request context is passed separately,
			// both to each filter and to the manager.
			container.Register<Core.Contracts.Manager.IFFkEntCodeFPAttachmentManager>(c =>
				new Core.Manager.AttachmentManager(
					c.Resolve<Core.Contracts.Repository.IDeletedAttachmentsRepository>(),
					new Core.Manager.FilteringDecorators.FKIdAndEntityCodeFilteringManager<Common.Domain.FileAttachment>(
						new Core.Manager.FilteringDecorators.CurrentProjectFilteringManager<Common.Domain.FileAttachment>(
							c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.FileAttachment, int>>(),
							c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
						c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
					c.Resolve<Common.Contracts.IFileProvider>(),
					c.Resolve<Core.Contracts.Manager.IAuditNewManager>(),
					c.Resolve<Core.Contracts.Manager.IStorageManager>(),
					c.Resolve<Core.Contracts.Business.IStorageHelper>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
					c.Resolve<Core.Contracts.Repository.IAttachmentRepository>(),
					c.Resolve<Core.Contracts.Manager.IListManagerEntityManager>(),
					c.Resolve<Core.Contracts.Business.IUnicodeConverter>()
					))
				.ReusedWithin(ReuseScope.Request);

			// Resolves ITestRunResultManager and ISecuredAutomationManager. Both are registered
			// further down, which works because resolution is lazy.
			container.Register<Core.Contracts.Manager.ITestRunItemManager>(c =>
				new Core.Manager.TestRunItemManager(
					new Core.Manager.SecureManager<Common.Domain.TestRunItem>(
						c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.TestRunItem, int>>(),
						new Core.Business.Security.LorbevelSecurityProvider()),
					c.Resolve<Core.Contracts.Manager.ITestRunResultManager>(),
					c.Resolve<Core.Contracts.Manager.ISecuredAutomationManager>(),
					c.Resolve<Core.Contracts.Repository.ITestRunItemsRepository>(),
					c.Resolve<Core.Contracts.Business.ISecurityProvider>(),
					c.Resolve<Common.Contracts.ISortingParamsFactory>(),
					c.Resolve<Core.Contracts.Caching.IQacRepositoryCache>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
					c.Resolve<Core.Contracts.Business.INotificationSender>(),
					c.Resolve<Core.Contracts.Business.INotificationSendContext>()
				))
				.ReusedWithin(ReuseScope.Request);

			// TestRunItemManager and TestRunManager both resolve this, so within one request they
			// share one result manager.
			container.Register<Core.Contracts.Manager.ITestRunResultManager>(c =>
				new Core.Manager.TestRunResultManager(
					new Core.Manager.SecureManager<Common.Domain.TestRunResult>(
						c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.TestRunResult, int>>(),
						new Core.Business.Security.LorbevelSecurityProvider()),
					c.Resolve<Core.Contracts.Repository.ITestRunResultRepository>())
					)
				.ReusedWithin(ReuseScope.Request);

			// TestHost chain: base manager, then private security, then department id filtering as
			// the outer layer.
			container.Register<Core.Contracts.Manager.ITestHostManager>(c =>
				new Core.Manager.TestHostManager(
					new Core.Manager.FilteringDecorators.TestHostDeptIdFilteringManager(
						new Core.Manager.PrivateSecureManager<Common.Domain.TestHost>(
							c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.TestHost, int>>(),
							new Core.Business.Security.LorbevelSecurityProvider()),
						c.Resolve<Common.Contracts.ILorbevelRequestContext>()),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
					c.Resolve<Core.Contracts.Repository.ITestHostRepository>(),
					c.Resolve<Core.Contracts.Manager.ITestRunItemManager>(),
					c.Resolve<Core.Contracts.Repository.ITestHostRunsRepository>()
					))
				.ReusedWithin(ReuseScope.Request);

			// The secured automation manager uses a SecureManager over the Automation base
			// manager. The plain IAutomationManager further down uses the base manager directly.
			container.Register<Core.Contracts.Manager.ISecuredAutomationManager>(c =>
				new Core.Manager.AutomationManager(
					c.Resolve<Core.Contracts.Manager.IAttachmentManager>(),
					new Core.Manager.SecureManager<Common.Domain.Automation>(
						c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Automation, int>>(),
						new Core.Business.Security.LorbevelSecurityProvider())))
				.ReusedWithin(ReuseScope.Request);

			// A thin manager over the undecorated Company base manager, with no filtering or
			// security layer.
			container.Register<Core.Contracts.Manager.ICompanyManager>(c =>
				new Core.Manager.CompanyManager(
					c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Company, int>>()))
				.ReusedWithin(ReuseScope.Request);

			// Validation depends on IAuditNewManager and IPersonRepository. Both must resolve
			// within the same request.
			container.Register<Core.Contracts.Manager.IValidationManager>(c =>
				new Core.Manager.ValidationManager(
					c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Validation, int>>(),
					c.Resolve<Common.Contracts.IGlobalSettingsProvider>(),
					c.Resolve<Core.Contracts.Repository.IValidationRepository>(),
					c.Resolve<Core.Contracts.Repository.IListManagerRepository>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
					c.Resolve<Core.Contracts.Manager.IAuditNewManager>(),
					c.Resolve<Core.Contracts.Business.ISecurityProvider>(),
					c.Resolve<Core.Contracts.Repository.IProjectRepository>(),
					c.Resolve<Core.Contracts.Repository.IMetadataRepository>(),
					c.Resolve<Core.Contracts.Repository.IPersonRepository>()))
				.ReusedWithin(ReuseScope.Request);


			// Resolves ISecurityGroupManager and IPreferenceManager from this method and
			// IAuditNewManager from elsewhere in the container. Every one of these must resolve
			// for the first request that needs group membership.
			container.Register<Core.Contracts.Manager.IPersonSecurityGroupManager>(c =>
				new Core.Manager.PersonSecurityGroupManager(
					c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Security.PersonSecurityGroup, int>>(),
					c.Resolve<Core.Contracts.Manager.IAuditNewManager>(),
					c.Resolve<Core.Contracts.Repository.IPersonSecurityGroupRepository>(),
					c.Resolve<Core.Contracts.Manager.ISecurityGroupManager>(),
					c.Resolve<Core.Contracts.Repository.IPersonPrivsRepository>(),
					c.Resolve<Core.Contracts.Repository.IPersonDeptRepository>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
					c.Resolve<Core.Contracts.Manager.IPreferenceManager>()))
				.ReusedWithin(ReuseScope.Request);

			// Recovery tickets use the shared hash strategy and salt generator, which are
			// registered with Hierarchy scope.
			container.Register<Core.Contracts.Manager.IRecoveryTicketManager>(c =>
				new Core.Manager.RecoveryTicketManager(
					c.Resolve<Core.Contracts.Repository.IRecoveryTicketRepository>(),
					c.Resolve<Core.Contracts.Repository.IPersonRepository>(),
					c.Resolve<Core.Contracts.Business.IHashStrategy>(),
					c.Resolve<Core.Contracts.Business.ISaltGenerator>()))
				.ReusedWithin(ReuseScope.Request);

			// Receives the global settings alongside the request context and gets DbLog data both
			// through the base manager and through IDbLogRepository.
			container.Register<Core.Contracts.Manager.IDbLogManager>(c => new Core.Manager.DbLogManager(
				c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.DbLog, int>>(),
                c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
				c.Resolve<Common.Contracts.IGlobalSettingsProvider>(),
				c.Resolve<Core.Contracts.Repository.IDbLogRepository>()))
				.ReusedWithin(ReuseScope.Request);

            // Keyed by Guid like its repository. The generic IHistoryManager registration just
            // below returns this same object.
            container.Register<Core.Contracts.Manager.IBugsHistoryManager>(c => new Core.Manager.BugsHistoryManager(
                c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.BugsHistory, Guid>>()))
                .ReusedWithin(ReuseScope.Request);
            // Forwards to the IBugsHistoryManager registration. Within one request, both
            // interfaces return the same instance.
            container.Register<Core.Contracts.Manager.IHistoryManager<Common.Domain.BugsHistory, Common.Domain.Defect>>(
                c => c.Resolve<Core.Contracts.Manager.IBugsHistoryManager>())
                .ReusedWithin(ReuseScope.Request);

            // The generic history registration below returns this object, so attachment history
            // has one manager per request under either interface.
            container.Register<Core.Contracts.Manager.IAttachmentsHistoryManager>(c => new Core.Manager.AttachmentsHistoryManager(
                c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.AttachmentsHistory, Guid>>()))
                .ReusedWithin(ReuseScope.Request);
            // Forwards to IAttachmentsHistoryManager, so both interfaces share the same
            // per-request instance.
            container.Register<Core.Contracts.Manager.IHistoryManager<Common.Domain.AttachmentsHistory, Common.Domain.FileAttachment>>(
                c => c.Resolve<Core.Contracts.Manager.IAttachmentsHistoryManager>())
                .ReusedWithin(ReuseScope.Request);

            // Notes history uses the same arrangement: a concrete manager here and a forwarding
            // generic registration below.
            container.Register<Core.Contracts.Manager.INotesHistoryManager>(c => new Core.Manager.NotesHistoryManager(
                c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.NotesHistory, Guid>>()))
                .ReusedWithin(ReuseScope.Request);
            // Forwards to INotesHistoryManager, so both interfaces share the same per-request
            // instance.
            container.Register<Core.Contracts.Manager.IHistoryManager<Common.Domain.NotesHistory, Common.Domain.Note>>(
                c => c.Resolve<Core.Contracts.Manager.INotesHistoryManager>())
                .ReusedWithin(ReuseScope.Request);

            // Requirements history uses the same arrangement as the other three history managers.
            container.Register<Core.Contracts.Manager.IRequirementsHistoryManager>(c => new Core.Manager.RequirementsHistoryManager(
                c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.RequirementsHistory, Guid>>()))
                .ReusedWithin(ReuseScope.Request);
            // Forwards to IRequirementsHistoryManager, so both interfaces share the same
            // per-request instance.
            container.Register<Core.Contracts.Manager.IHistoryManager<Common.Domain.RequirementsHistory, Common.Domain.Requirement>>(
                c => c.Resolve<Core.Contracts.Manager.IRequirementsHistoryManager>())
                .ReusedWithin(ReuseScope.Request);


			// Automation bridge
			container.Register<Core.Contracts.Manager.AutomationBridge.IAutomationTestHostManager>(c =>
				new Core.Manager.TestHostManager(
					c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.TestHost, int>>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
					c.Resolve<Core.Contracts.Repository.ITestHostRepository>(),
					c.Resolve<Core.Contracts.Manager.ITestRunItemManager>(),
					c.Resolve<Core.Contracts.Repository.ITestHostRunsRepository>()
					)).ReusedWithin(ReuseScope.Request);

			container.Register<Core.Contracts.Manager.AutomationBridge.IAutomationTestRunManager>(c =>
				new Core.Manager.TestRunsReadyForHostManager(
					c.Resolve<Core.Contracts.Repository.ITestRunsReadyForHostRepository>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
					c.Resolve<Core.Contracts.Manager.AutomationBridge.IAutomationTestRunItemManager>(),
					c.Resolve<Core.Contracts.Repository.ITestRunsRepository>(),
					c.Resolve<Core.Contracts.Business.INotificationSender>(),
					c.Resolve<Core.Contracts.Business.INotificationSendContext>()
					))
				.ReusedWithin(ReuseScope.Request);
			// Plain automation manager with no security wrapper. It exists alongside
			// ISecuredAutomationManager.
			container.Register<Core.Contracts.Manager.IAutomationManager>(c =>
				new Core.Manager.AutomationManager(
					c.Resolve<Core.Contracts.Manager.IAttachmentManager>(),
					c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Automation, int>>()))
				.ReusedWithin(ReuseScope.Request);

			// Plain attachment manager over the undecorated FileAttachment base manager, with no
			// project or entity filtering.
			container.Register<Core.Contracts.Manager.IAttachmentManager>(c =>
				new Core.Manager.AttachmentManager(
					c.Resolve<Core.Contracts.Repository.IDeletedAttachmentsRepository>(),
					c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.FileAttachment, int>>(),
					c.Resolve<Common.Contracts.IFileProvider>(),
					c.Resolve<Core.Contracts.Manager.IAuditNewManager>(),
					c.Resolve<Core.Contracts.Manager.IStorageManager>(),
					c.Resolve<Core.Contracts.Business.IStorageHelper>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>(),
					c.Resolve<Core.Contracts.Repository.IAttachmentRepository>(),
					c.Resolve<Core.Contracts.Manager.IListManagerEntityManager>(),
					c.Resolve<Core.Contracts.Business.IUnicodeConverter>()
					))
				.ReusedWithin(ReuseScope.Request);

			// The person manager works on the base Person manager without a security decorator.
			container.Register<Core.Contracts.Manager.IPersonManager>(c =>
				new Core.Manager.PersonManager(
					c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Security.Person, int>>(),
					c.Resolve<Core.Contracts.Repository.IPersonRepository>(),
					c.Resolve<Core.Contracts.Repository.IPersonDeptRepository>(),
					c.Resolve<Core.Contracts.Repository.IPersonCurrProjRepository>(),
					c.Resolve<Core.Contracts.Repository.IPersonPrivsRepository>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>()))
				.ReusedWithin(ReuseScope.Request);

			// Built over IAuditRepository directly instead of a base manager, and receives the
			// request context for its reads and writes.
			container.Register<Core.Contracts.Manager.IAuditManager>(c =>
				new Core.Manager.AuditManager(
					c.Resolve<Core.Contracts.Repository.IAuditRepository>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>()))
				.ReusedWithin(ReuseScope.Request);

			// Works from IFastEditAuditRepository alone, with no base manager or request context.
			container.Register<Core.Contracts.Manager.IFastEditAuditManager>(c =>
				new Core.Manager.FastEditAuditManager(
					c.Resolve<Core.Contracts.Repository.IFastEditAuditRepository>()))
				.ReusedWithin(ReuseScope.Request);

			// Receives the request context and global settings. Every manager in this request that
			// asks for IPreferenceManager gets this instance.
			container.Register<Core.Contracts.Manager.IPreferenceManager>(c =>
				new Core.Manager.PreferenceManager(
					c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Preference, int>>(),
					c.Resolve<Common.Contracts.IGlobalSettingsProvider>(),
					c.Resolve<Common.Contracts.ILorbevelRequestContext>()))
				.ReusedWithin(ReuseScope.Request);

			container.Register<Core.Contracts.Manager.IGridManager>(c =>
				new Core.Manager.GridManager(
					c.Resolve<Core.Contracts.Manager.IManagerContract<Common.Domain.Metadata, int>>()))
				.ReusedWithin(ReuseScope.Request);

			// The trial signup workflow components. Each signup action is resolved per request.
			container.RegisterAutoWiredAs<EditionManager, IEditionManager>()
				.ReusedWithin(ReuseScope.Request);
			// Auto-wired per request, like the edition manager above it. TrialSignupManager does
			// not take it directly.
			container.RegisterAutoWiredAs<TrialSignupSettingsManager, ITrialSignupSettingsManager>()
				.ReusedWithin(ReuseScope.Request);

			// Each action type is registered as itself so the list below can resolve concrete
			// types.
			container.RegisterAutoWired<CreateTrialCompanyAction>()
				.ReusedWithin(ReuseScope.Request);
			// The department action comes second in the signup list, right after the company
			// action.
			container.RegisterAutoWired<CreateTrialDeptAction>()
				.ReusedWithin(ReuseScope.Request);
			// The person action comes third, after the company and department that it may refer
			// to.
			container.RegisterAutoWired<CreateTrialPersonAction>()
				.ReusedWithin(ReuseScope.Request);
			// The address action comes fourth, after the company, department and person actions.
			container.RegisterAutoWired<CreateTrialAddressAction>()
				.ReusedWithin(ReuseScope.Request);
			// The department application action comes fifth, after the department already exists.
			container.RegisterAutoWired<CreateTrialDeptAppAction>()
				.ReusedWithin(ReuseScope.Request);
			// Links the person to the department; it comes sixth, after both have been created.
			container.RegisterAutoWired<CreateTrialPersonDeptAction>()
				.ReusedWithin(ReuseScope.Request);
			// The project action comes seventh, before the preference and sample-data steps that
			// need the project.
			container.RegisterAutoWired<CreateTrialProjectAction>()
				.ReusedWithin(ReuseScope.Request);
			// Preferences are filled eighth, once the project exists.
			container.RegisterAutoWired<FillPreferencesAction>()
				.ReusedWithin(ReuseScope.Request);
			// Sample data is added ninth, after the project and preferences.
			container.RegisterAutoWired<FillSampleDataAction>()
				.ReusedWithin(ReuseScope.Request);
			// The logon token action is resolved at the end of the signup list, after every
			// entity-creating step.
			container.RegisterAutoWired<CreateFirstLogonTokenAction>()
				.ReusedWithin(ReuseScope.Request);
			// The actions run in list order. Company comes before department and person, and the
			// project comes before preferences and sample data, because later steps need entities
			// created by earlier ones. All the actions share the per-request instances of their
			// dependencies.
			container.Register<ITrialSignupManager>(c => new TrialSignupManager(
					new List<ISignupAction>
					{
						c.Resolve<CreateTrialCompanyAction>(),
						c.Resolve<CreateTrialDeptAction>(),
						c.Resolve<CreateTrialPersonAction>(),
						c.Resolve<CreateTrialAddressAction>(),
						c.Resolve<CreateTrialDeptAppAction>(),
						c.Resolve<CreateTrialPersonDeptAction>(),
						c.Resolve<CreateTrialProjectAction>(),
						c.Resolve<FillPreferencesAction>(),
						c.Resolve<FillSampleDataAction>(),
						c.Resolve<CreateFirstLogonTokenAction>(),
						c.Resolve<CreateFirstLogonTokenAction>(),
					},
				c.Resolve<IEditionManager>(),
				c.Resolve<Core.Contracts.Manager.IPersonManager>(),
				c.Resolve<Core.Contracts.Manager.IDeptManager>(),
				c.Resolve<Common.Contracts.IGlobalSettingsProvider>(),
				c.Resolve<Common.Contracts.ILorbevelRequestContext>()
			)).ReusedWithin(ReuseScope.Request);

			#region BizLogic injection

			// Cross type injection
			container.RegisterAutoWired<Core.Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<Common.Domain.Defect>>()
				.ReusedWithin(ReuseScope.Hierarchy);
			// These date rules are shared singletons, so they must not keep per-entity state.
			container.RegisterAutoWired<Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<Common.Domain.Defect>>()
				.ReusedWithin(ReuseScope.Hierarchy);
			// Only the Defect BizLogic below passes this rule. FileAttachment, Note and
			// Requirement get the created and updated rules but no opened-date rule.
			container.RegisterAutoWired<Core.Manager.BizLogic.Rules.IHasDateOpened.Pre.SetDateOpened<Common.Domain.Defect>>()
				.ReusedWithin(ReuseScope.Hierarchy);
			// The type code rules for attachments and notes are used by the FileAttachment and
			// Note business logic below.
			container.RegisterAutoWired<Core.Manager.BizLogic.Rules.FileAttachment.Pre.SetAttachmentTypeCode>().ReusedWithin(ReuseScope.Hierarchy);
            // Non-generic, so one shared instance serves the Note BizLogic in every request and
            // must keep no per-note state.
            container.RegisterAutoWired<Core.Manager.BizLogic.Rules.Note.Pre.SetNotesTypeCode>().ReusedWithin(ReuseScope.Hierarchy);

            // inside type manager injections
            container.RegisterAutoWired<Core.Manager.BizLogic.Rules.Common.Post.WriteAudit<Common.Domain.Defect>>().ReusedWithin(ReuseScope.Request);

            // Notification rules are per request, because they depend on the per-request send
            // context.
            container.RegisterAutoWired<Core.Manager.BizLogic.Rules.Defect.Post.SendNotificationForDefect>().ReusedWithin(ReuseScope.Request);
            // Registered only as its concrete type. A BizLogic that needs it has to resolve
            // SendNotificationForAttachment by that type, because nothing here binds it to an
            // interface.
            container.RegisterAutoWired<Core.Manager.BizLogic.Rules.FileAttachment.Post.SendNotificationForAttachment>().ReusedWithin(ReuseScope.Request);
            // Like the other notification rules, it is per request because it reads the
            // per-request send context.
            container.RegisterAutoWired<Core.Manager.BizLogic.Rules.Note.Post.SendNotificationForNote>().ReusedWithin(ReuseScope.Request);
            // Per request and registered as its concrete type, so it always sees the send context
            // of the request that resolved it.
            container.RegisterAutoWired<Core.Manager.BizLogic.Rules.Requirement.Post.SendNotificationForRequirement>().ReusedWithin(ReuseScope.Request);
            // Closed over Defect only. Other entity types would need their own closed registration
            // or would be auto-wired on resolve.
            container.RegisterAutoWired<Core.Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post.WriteCustomFieldValues<Common.Domain.Defect>>().ReusedWithin(ReuseScope.Request);

			#endregion

			// One validator per entity, bound to the request context.
			container.Register<Core.Contracts.Manager.Validation.IDomainValidator<Common.Domain.Defect>>(c =>
				new Core.Manager.Validation.DomainValidator<Common.Domain.Defect, int>(container.Resolve<Common.Contracts.ILorbevelRequestContext>()))
                .ReusedWithin(ReuseScope.Request);
            // Pre rules for Defect run through BizLogic: the created, updated and opened dates.
            // Only the date rules are passed here.
            container.Register<Core.Contracts.Manager.BizLogic.IBizLogic<Common.Domain.Defect>>(c =>
                new Core.Manager.BizLogic.BizLogic<Common.Domain.Defect>(
                    c.Resolve<Core.Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<Common.Domain.Defect>>(),
                    c.Resolve<Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<Common.Domain.Defect>>(),
                    c.Resolve<Core.Manager.BizLogic.Rules.IHasDateOpened.Pre.SetDateOpened<Common.Domain.Defect>>()))
                .ReusedWithin(ReuseScope.Request);

            // Resolved by the FileAttachment base manager at the start of InitManager. Like the
            // other validators, it takes the request context from the container captured by the
            // closure, not from the lambda's c.
            container.Register<Core.Contracts.Manager.Validation.IDomainValidator<Common.Domain.FileAttachment>>(c =>
                new Core.Manager.Validation.DomainValidator<Common.Domain.FileAttachment, int>(container.Resolve<Common.Contracts.ILorbevelRequestContext>()))
                .ReusedWithin(ReuseScope.Request);
            // The generic date rules for FileAttachment are auto-wired on resolve, because only
            // the Defect variants are registered explicitly above.
            container.Register<Core.Contracts.Manager.BizLogic.IBizLogic<Common.Domain.FileAttachment>>(c =>
                new Core.Manager.BizLogic.BizLogic<Common.Domain.FileAttachment>(
                    c.Resolve<Core.Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<Common.Domain.FileAttachment>>(),
                    c.Resolve<Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<Common.Domain.FileAttachment>>(),
                    c.Resolve<Core.Manager.BizLogic.Rules.FileAttachment.Pre.SetAttachmentTypeCode>()))
                .ReusedWithin(ReuseScope.Request);

            // Resolved by the Note base manager, and through it by the Note chain inside
            // NotesManager.
            container.Register<Core.Contracts.Manager.Validation.IDomainValidator<Common.Domain.Note>>(c =>
                new Core.Manager.Validation.DomainValidator<Common.Domain.Note, int>(container.Resolve<Common.Contracts.ILorbevelRequestContext>()))
                .ReusedWithin(ReuseScope.Request);
            // Note business logic applies the date rules, then sets the notes type code.
            container.Register<Core.Contracts.Manager.BizLogic.IBizLogic<Common.Domain.Note>>(c =>
                new Core.Manager.BizLogic.BizLogic<Common.Domain.Note>(
                    c.Resolve<Core.Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<Common.Domain.Note>>(),
                    c.Resolve<Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<Common.Domain.Note>>(),
                    c.Resolve<Core.Manager.BizLogic.Rules.Note.Pre.SetNotesTypeCode>()))
                .ReusedWithin(ReuseScope.Request);

            // Resolved by the Requirement base manager that RequirementManager wraps.
            container.Register<Core.Contracts.Manager.Validation.IDomainValidator<Common.Domain.Requirement>>(c =>
                new Core.Manager.Validation.DomainValidator<Common.Domain.Requirement, int>(container.Resolve<Common.Contracts.ILorbevelRequestContext>()))
                .ReusedWithin(ReuseScope.Request);
            // Requirement gets only the created and updated date rules.
            container.Register<Core.Contracts.Manager.BizLogic.IBizLogic<Common.Domain.Requirement>>(c =>
                new Core.Manager.BizLogic.BizLogic<Common.Domain.Requirement>(
                    c.Resolve<Core.Manager.BizLogic.Rules.IHasDateCreated.Pre.SetDateCreated<Common.Domain.Requirement>>(),
                    c.Resolve<Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre.SetDateUpdated<Common.Domain.Requirement>>()))
                .ReusedWithin(ReuseScope.Request);
        }

        /// <summary>
        /// Registers the service layer: mappers, security providers for requests, file and zip
        /// helpers, the request context and the cached membership manager.
        /// </summary>
        private static void InitServices(Container container)
        {
			// TestRunService and TestRunItemService both take IDtoMapper in their constructors.
			// Per request, each request maps with its own mapper, so MapFromRequest on one request
			// never shares mapper state with another.
			container.RegisterAutoWiredAs<Service.Mapping.Common.DtoMapperBase, Service.Contracts.IDtoMapper>()
                .ReusedWithin(ReuseScope.Request);
            // Resolved as ISecurityByRequestProvider, the request-level security provider. The
            // automation services use the separate provider below.
            container.RegisterAutoWiredAs<ProjectSecurityProvider, Service.Contracts.ISecurityByRequestProvider>()
                .ReusedWithin(ReuseScope.Request);
            // TestRunService and TestRunItemService pass this to their AutomationServiceBase
            // constructor, so automation requests are checked by this provider, not by
            // ProjectSecurityProvider.
            container.RegisterAutoWiredAs<AutomationService.AutomationSecurityProvider, Service.Contracts.IAutomationSecurityByRequestProvider>()
                .ReusedWithin(ReuseScope.Request);
            // One zip helper serves every request, so it must not keep per-archive state between
            // calls.
            container.RegisterAutoWiredAs<Core.Business.ZipManager, Core.Contracts.Business.IZipProvider>()
                .ReusedWithin(ReuseScope.Hierarchy);
            // Both attachment managers resolve IFileProvider, so they share this one instance
            // across all requests.
            container.RegisterAutoWiredAs<Core.Business.FileProvider, Common.Contracts.IFileProvider>()
                .ReusedWithin(ReuseScope.Hierarchy);
            // Per request, so every manager resolved in the same request sees the same request
            // context.
            container.RegisterAutoWiredAs<Common.LorbevelRequestContext, Common.Contracts.ILorbevelRequestContext>()
                .ReusedWithin(ReuseScope.Request);
            // MembershipManager is wrapped in CachedMembershipManager. The cache client must be
            // registered in the container, or resolution fails. IPersonPrivsRepository is resolved
            // for both the inner and outer objects and is the same instance within a request.
            container.Register<Core.Contracts.Manager.IMembershipManager>(c => new Core.Manager.cached.CachedMembershipManager(new Core.Manager.MembershipManager(
                c.Resolve<Core.Contracts.Repository.IPersonRepository>(),
                c.Resolve<Core.Contracts.Repository.IPersonPrivsRepository>(),
                c.Resolve<Core.Contracts.Business.IEncryptStrategy>(),
                c.Resolve<Core.Contracts.Repository.IProjectRepository>(),
                c.Resolve<Core.Contracts.Repository.ITableTestHostRepository>(),
                c.Resolve<Core.Contracts.Manager.IPreferenceManager>(),
                c.Resolve<Core.Contracts.Business.legacy.IActiveDirectoryAuthProvider>(),
                c.Resolve<Core.Contracts.Manager.IDeptManager>(),
                c.Resolve<Core.Contracts.Manager.IPasswordHistoryManager>(),
                c.Resolve<Core.Contracts.Business.IGlobalPasswordProvider>(),
                c.Resolve<Core.Contracts.Business.IAddNewUserHelper>()),
                c.Resolve<ServiceStack.CacheAccess.ICacheClient>(),
                c.Resolve<Core.Contracts.Repository.IPersonPrivsRepository>(),
                c.Resolve<Common.Contracts.IGlobalSettingsProvider>()))
                .ReusedWithin(ReuseScope.Request);

			// Per request, so the validator can rely on data from the current request.
			container.RegisterAutoWiredAs<Service.Entity.Validation.Common.EntityCodeValidator, Service.Entity.Validation.Common.Interfaces.IEntityCodeValidator>()
                .ReusedWithin(ReuseScope.Request);
			// Per request, like the entity code validator above.
			container.RegisterAutoWiredAs<Service.Entity.Validation.Common.ReleaseTypeValidator, Service.Entity.Validation.Common.Interfaces.IReleaseTypeValidator>()
				.ReusedWithin(ReuseScope.Request);
			container.RegisterAutoWiredAs<Common.PagingParamsFactory, Common.Contracts.IPagingParamsFactory>()
				.ReusedWithin(ReuseScope.None);

			container.RegisterAutoWiredAs<TrialSignupDtoMapper, ITrialSignupDtoMapper>()
				.ReusedWithin(ReuseScope.Request);
        }

        /// <summary>
        /// Registers the repositories. Most concrete repositories are registered twice, under the
        /// generic IDataRepository and under their own interface. Funq caches per service type, so
        /// the two registrations give separate instances within a request.
        /// </summary>
        private static void InitRepository(Container container)
        {
            // CustomFieldManager, the hand-built PersonRepository and its department relation all
            // resolve IDomainMapper, so they share one mapper within a request.
            container.RegisterAutoWiredAs<Core.Repository.Mapping.DomainMapper, Core.Contracts.Repository.IDomainMapper>()
                .ReusedWithin(ReuseScope.Request);
            // Per request, so repositories resolved in one request share one connection provider.
            container.RegisterAutoWiredAs<Core.Repository.ConnectionProvider, Core.Contracts.Repository.IConnectionProvider>()
                .ReusedWithin(ReuseScope.Request);
            // TestRunManager resolves this when it is built. There is no IDataRepository
            // registration of it beside this one.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.CustomFieldValuesRepository, Core.Contracts.Repository.ICustomFieldValuesRepository>()
                .ReusedWithin(ReuseScope.Request);

            // The Note base manager in InitManager resolves this registration, so every manager in
            // the Note chain reads notes through this object.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.NotesRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Note, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A second registration of NotesRepository, so a caller asking for INotesRepository
            // gets a different object from the Note base manager's repository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.NotesRepository, Core.Contracts.Repository.INotesRepository>()
                .ReusedWithin(ReuseScope.Request);

            // NotesManager receives this as its first argument, next to the decorated Note
            // manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DeletedNotesRepository, Core.Contracts.Repository.IDeletedNotesRepository>()
                .ReusedWithin(ReuseScope.Request);

            // The Defect base manager resolves this, so reads through DefectManager's security
            // chain use this object.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DefectRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Defect, int>>()
                .ReusedWithin(ReuseScope.Request);

            // DefectManager also takes IDefectRepository directly. Within one request it therefore
            // holds two DefectRepository objects: this one and the one inside its base manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DefectRepository, Core.Contracts.Repository.IDefectRepository>()
                .ReusedWithin(ReuseScope.Request);

            // DefectManager receives this as its first constructor argument.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DeletedDefectsRepository, Core.Contracts.Repository.IDeletedDefectsRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Resolved by the Requirement base manager that RequirementManager wraps.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.RequirementRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Requirement, int>>()
                .ReusedWithin(ReuseScope.Request);

            // Another registration of RequirementRepository, separate from the object used by the
            // Requirement base manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.RequirementRepository, Core.Contracts.Repository.IRequirementRepository>()
                .ReusedWithin(ReuseScope.Request);

            // RequirementManager takes this as its first argument.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DeletedRequirementsRepository, Core.Contracts.Repository.IDeletedRequirementsRepository>()
                .ReusedWithin(ReuseScope.Request);

            // The FileAttachment base manager resolves this. Both attachment managers reach stored
            // attachment rows through it, the filtered one via its decorators.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.AttachmentRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.FileAttachment, int>>()
                .ReusedWithin(ReuseScope.Request);
            // Both AttachmentManager registrations take IAttachmentRepository directly, so in one
            // request they share this object while their base manager holds the other one.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.AttachmentRepository, Core.Contracts.Repository.IAttachmentRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Resolved by both attachment managers, which therefore share one object within a
            // request.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DeletedAttachmentsRepository, Core.Contracts.Repository.IDeletedAttachmentsRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Resolved by the Automation base manager that the secured and plain automation
            // managers share.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.AutomationRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Automation, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate AutomationRepository object for callers that ask for
            // IAutomationRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.AutomationRepository, Core.Contracts.Repository.IAutomationRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the LinkedItem base manager inside LinkedItemManager's filter and security
            // chain.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.LinkedItemRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.LinkedItem, int>>()
                .ReusedWithin(ReuseScope.Request);
            // LinkedItemManager and TestRunManager both take ILinkedItemRepository, and in one
            // request they share this object.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.LinkedItemRepository, Core.Contracts.Repository.ILinkedItemRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Backs the Test base manager from InitManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Test, int>>()
                .ReusedWithin(ReuseScope.Request);
            // TestSetManager, TestRunManager, TestRunService and TestRunItemService all resolve
            // ITestRepository, so within one request they load tests through this one object.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestRepository, Core.Contracts.Repository.ITestRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the Release base manager that ReleaseManager filters by current project.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ReleaseRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Release, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate ReleaseRepository object for callers that ask for IReleaseRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ReleaseRepository, Core.Contracts.Repository.IReleaseRepository>()
                .ReusedWithin(ReuseScope.Request);

            // AuditManager reads and writes through this. It has no IDataRepository registration
            // beside it here.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.AuditRepository, Core.Contracts.Repository.IAuditRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the TestRun base manager shared by AutomationTestRunManager and
            // TestRunManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestRunRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.TestRun, int>>()
                 .ReusedWithin(ReuseScope.Request);
            // CustomFieldManager, TestSetManager, AutomationTestRunManager, TestRunManager and
            // TestRunsReadyForHostManager all resolve this, so they share one object per request.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestRunRepository, Core.Contracts.Repository.ITestRunsRepository>()
                .ReusedWithin(ReuseScope.Request);
            // TestRunsReadyForHostManager resolves this. It is registered only under its own
            // interface.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestRunsReadyForHostRepository, Core.Contracts.Repository.ITestRunsReadyForHostRepository>()
                 .ReusedWithin(ReuseScope.Request);

            // Backs the TestRun result base manager under TestRunResultManager's SecureManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestRunResultRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.TestRunResult, int>>()
                .ReusedWithin(ReuseScope.Request);
            // TestRunResultManager and TestRunManager both take this directly, outside the
            // security wrapper.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestRunResultRepository, Core.Contracts.Repository.ITestRunResultRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the TestRunItem base manager that TestRunItemManager secures.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestRunItemRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.TestRunItem, int>>()
                .ReusedWithin(ReuseScope.Request);
            // TestRunItemManager and TestRunManager take this directly. Their queries on it bypass
            // the SecureManager in front of the base manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestRunItemRepository, Core.Contracts.Repository.ITestRunItemsRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the TestHost base manager used both by the filtered ITestHostManager and by
            // the bare automation bridge manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestHostRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.TestHost, int>>()
                .ReusedWithin(ReuseScope.Request);
            // Both test host managers take this as an argument, so in one request they share this
            // object.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestHostRepository, Core.Contracts.Repository.ITestHostRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the Dept base manager from InitManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DeptRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Dept, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate DeptRepository object for callers that ask for IDeptRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DeptRepository, Core.Contracts.Repository.IDeptRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Keyed by int. A base manager over DeptApp would resolve this registration.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DeptAppRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.DeptApp, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate DeptAppRepository object for callers that ask for IDeptAppRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DeptAppRepository, Core.Contracts.Repository.IDeptAppRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the TestStep base manager under the allowed-projects filter.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestStepRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.TestStep, int>>()
                .ReusedWithin(ReuseScope.Request);
            // TestStepManager and TestRunManager take this directly, so their queries on it skip
            // that filter and security layer.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestStepRepository, Core.Contracts.Repository.ITestStepRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the TestSet base manager under TestSetManager's project filter.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestSetRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.TestSet, int>>()
                .ReusedWithin(ReuseScope.Request);
            // TestRunService and TestRunItemService read test sets through this interface, outside
            // TestSetManager's project filter and security check.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestSetRepository, Core.Contracts.Repository.ITestSetRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the TestSetItem base manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestSetItemRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.TestSetItem, int>>()
                .ReusedWithin(ReuseScope.Request);
            // TestSetManager, TestRunManager and both automation services resolve this. The
            // services filter set items by set, activity and test in their own queries.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.TestSetItemRepository, Core.Contracts.Repository.ITestSetItemRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Backs the Project base manager that ProjectManager secures.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ProjectRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Project, int>>()
                .ReusedWithin(ReuseScope.Request);
            // ProjectManager, CustomFieldManager, ValidationManager and MembershipManager all
            // resolve this, and share one object per request.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ProjectRepository, Core.Contracts.Repository.IProjectRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Keyed by int. A base manager over PersonPrivs would resolve this registration.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.PersonPrivsRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Security.PersonPrivs, int>>()
                .ReusedWithin(ReuseScope.Request);
            // Resolved by ProjectManager, PersonSecurityGroupManager, PersonManager and twice by
            // the membership registration, all of which get the same object within a request.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.PersonPrivsRepository, Core.Contracts.Repository.IPersonPrivsRepository>()
                .ReusedWithin(ReuseScope.Request);
			// A special repository registered only under its own interface. PersonManager resolves
			// it.
			container.RegisterAutoWiredAs<Core.Repository.SpecialRepositories.PersonCurrProjRepository, Core.Contracts.Repository.IPersonCurrProjRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the Preference base manager under PreferenceManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.PreferenceRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Preference, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate PreferenceRepository object for callers that ask for
            // IPreferenceRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.PreferenceRepository, Core.Contracts.Repository.IPreferenceRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Keyed by string, which matches the RecoveryTicket base manager's key type in
            // InitManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.RecoveryTicketRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Security.RecoveryTicket, string>>()
                .ReusedWithin(ReuseScope.Request);
            // RecoveryTicketManager takes this directly, alongside IPersonRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.RecoveryTicketRepository, Core.Contracts.Repository.IRecoveryTicketRepository>()
                .ReusedWithin(ReuseScope.Request);

            // PersonSecurityGroupManager and PersonManager both take this, so within one request
            // they share one object.
            container.RegisterAutoWiredAs<Core.Repository.SpecialRepositories.PersonDeptRepository, Core.Contracts.Repository.IPersonDeptRepository>()
                .ReusedWithin(ReuseScope.Request);
			// PersonRepository is built by hand so it gets a department relation repository. That
			// relation links a person to departments through TablePersonDept, from UserId to
			// DeptId.
			container.Register<Core.Contracts.Repository.IDataRepository<Common.Domain.Security.Person, int>>(c => new Core.Repository.Repositories.PersonRepository(
                connectionProvider: c.Resolve<Core.Contracts.Repository.IConnectionProvider>(),
                mapper: c.Resolve<Core.Contracts.Repository.IDomainMapper>(),
                deptRelation: new Core.Repository.HasRelationWithMappingBase<Common.Domain.Dept, Core.Repository.Entity.DbModels.ViewDept, Core.Repository.Entity.DbModels.TablePersonDept>(
                    connectionProvider: c.Resolve<Core.Contracts.Repository.IConnectionProvider>(),
                    mapper: c.Resolve<Core.Contracts.Repository.IDomainMapper>(),
                    leftEntityId: pd => pd.UserId,
                    rightEntityId: pd => pd.DeptId),
                  zalnetiaRepositoryCache: c.Resolve<Core.Contracts.Caching.IQacRepositoryCache>()
                )).ReusedWithin(ReuseScope.Request);
			// IPersonRepository forwards to the IDataRepository registration with a cast, so both
			// return the same per-request instance. PersonRepository must implement
			// IPersonRepository, or resolution throws InvalidCastException.
			container.Register<Core.Contracts.Repository.IPersonRepository>(c => (Core.Contracts.Repository.IPersonRepository)c.Resolve<Core.Contracts.Repository.IDataRepository<Common.Domain.Security.Person, int>>()).ReusedWithin(ReuseScope.Request);
            // Backs the CustomField base manager under CustomFieldManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.CustomFieldRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.CustomField, int>>()
                .ReusedWithin(ReuseScope.Request);
            // ProjectManager and CustomFieldManager take this directly.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.CustomFieldRepository, Core.Contracts.Repository.ICustomFieldRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the Validation base manager under ValidationManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ValidationRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Validation, int>>()
                .ReusedWithin(ReuseScope.Request);
            // ValidationManager takes this beside its base manager, so it holds two
            // ValidationRepository objects per request.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ValidationRepository, Core.Contracts.Repository.IValidationRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the DbLog base manager under DbLogManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DbLogsRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.DbLog, int>>()
                .ReusedWithin(ReuseScope.Request);
            // DbLogManager takes IDbLogRepository directly, in addition to the repository inside
            // its base manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DbLogsRepository, Core.Contracts.Repository.IDbLogRepository>()
                .ReusedWithin(ReuseScope.Request);
            container.RegisterAutoWiredAs<Core.Repository.Repositories.DbLogsRepository, Core.Contracts.Repository.IDbLogRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Backs the Metadata base manager from InitManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.MetadataRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Metadata, int>>()
                .ReusedWithin(ReuseScope.Request);
            // ProjectManager, CustomFieldManager and ValidationManager resolve this and share one
            // object per request.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.MetadataRepository, Core.Contracts.Repository.IMetadataRepository>()
                .ReusedWithin(ReuseScope.Request);
            // CustomFieldManager resolves this. It is registered only under its own interface.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.CustomSQLRepository, Core.Contracts.Repository.ICustomSQLRepository>()
                .ReusedWithin(ReuseScope.Request);
			// Registered only under IProductRepository, so callers must ask for that interface to
			// get it.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.ProductRepository, Core.Contracts.Repository.IProductRepository>()
				.ReusedWithin(ReuseScope.Request);

			// The edition repository gets RootSitePath when it is resolved, so the global settings
			// provider must be registered before the first request.
			container.Register<IEditionRepository>(c => new EditionRepository(
				c.Resolve<Common.Contracts.IGlobalSettingsProvider>().RootSitePath)).ReusedWithin(ReuseScope.Request);
			// Keyed by int and backs the Company base manager that CompanyManager wraps.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.CompanyRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Company, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate CompanyRepository object for callers that ask for ICompanyRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.CompanyRepository, Core.Contracts.Repository.ICompanyRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Backs the SecurityGroup base manager inside SecurityGroupManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.SecurityGroupRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Security.SecurityGroup, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate SecurityGroupRepository object for callers that ask for
            // ISecurityGroupRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.SecurityGroupRepository, Core.Contracts.Repository.ISecurityGroupRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Keyed by int. A base manager over SecurityGroupPriv would resolve this registration.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.SecurityGroupPrivRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Security.SecurityGroupPriv, int>>()
                .ReusedWithin(ReuseScope.Request);
            // SecurityGroupManager takes this directly, next to its base manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.SecurityGroupPrivRepository, Core.Contracts.Repository.ISecurityGroupPrivRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Backs the PersonSecurityGroup base manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.PersonSecurityGroupRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Security.PersonSecurityGroup, int>>()
                .ReusedWithin(ReuseScope.Request);
            // PersonSecurityGroupManager takes this in addition to its base manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.PersonSecurityGroupRepository, Core.Contracts.Repository.IPersonSecurityGroupRepository>()
                .ReusedWithin(ReuseScope.Request);
            // The type comes from the trial signup repository namespace, so it is registered
            // beside the core repositories under its own interface.
            container.RegisterAutoWiredAs<SampleDataRepository, ISampleDataRepository>()
                .ReusedWithin(ReuseScope.Request);
			// Keyed by int, like the dashboard and filter repositories that follow.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.GalleryItemRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.GalleryItem, int>>()
				.ReusedWithin(ReuseScope.Request);
			// A separate GalleryItemRepository object for callers that ask for
			// IGalleryItemRepository.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.GalleryItemRepository, Core.Contracts.Repository.IGalleryItemRepository>()
				.ReusedWithin(ReuseScope.Request);
			// Keyed by int. A base manager over DashboardPage would resolve this.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.DashboardPageRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.DashboardPage, int>>()
				.ReusedWithin(ReuseScope.Request);
			// A separate DashboardPageRepository object for callers that ask for
			// IDashboardPageRepository.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.DashboardPageRepository, Core.Contracts.Repository.IDashboardPageRepository>()
				.ReusedWithin(ReuseScope.Request);
			// Keyed by int, matching the other dashboard registrations.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.DashboardPageItemRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.DashboardPageItem, int>>()
				.ReusedWithin(ReuseScope.Request);
			// A separate DashboardPageItemRepository object for callers that ask for
			// IDashboardPageItemRepository.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.DashboardPageItemRepository, Core.Contracts.Repository.IDashboardPageItemRepository>()
				.ReusedWithin(ReuseScope.Request);

			// Keyed by int. A base manager over Filter would resolve this.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.FilterRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Filter, int>>()
				.ReusedWithin(ReuseScope.Request);
			// A separate FilterRepository object for callers that ask for IFilterRepository.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.FilterRepository, Core.Contracts.Repository.IFilterRepository>()
				.ReusedWithin(ReuseScope.Request);

			// Keyed by int, like its parent Filter registration.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.FilterItemRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.FilterItem, int>>()
				.ReusedWithin(ReuseScope.Request);
			// A separate FilterItemRepository object for callers that ask for
			// IFilterItemRepository.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.FilterItemRepository, Core.Contracts.Repository.IFilterItemRepository>()
				.ReusedWithin(ReuseScope.Request);

			// Backs the Folder base manager inside FolderManager's two filters.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.FolderRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Folder, int>>()
				.ReusedWithin(ReuseScope.Request);
			// FolderManager also takes this directly, so its direct queries skip the entity-code
			// and allowed-projects filters.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.FolderRepository, Core.Contracts.Repository.IFolderRepository>()
				.ReusedWithin(ReuseScope.Request);
			// Keyed by int. A base manager over FastEditAudit would resolve this registration.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.FastEditAuditRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.FastEditAudit, int>>()
				.ReusedWithin(ReuseScope.Request);
			// FastEditAuditManager takes only this repository.
			container.RegisterAutoWiredAs<Core.Repository.Repositories.FastEditAuditRepository, Core.Contracts.Repository.IFastEditAuditRepository>()
				.ReusedWithin(ReuseScope.Request);
            // Keyed by Guid, matching the BugsHistory base manager in InitManager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.BugsHistoryRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.BugsHistory, Guid>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate BugsHistoryRepository object for callers that ask for
            // IBugsHistoryRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.BugsHistoryRepository, Core.Contracts.Repository.IBugsHistoryRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Keyed by Guid, matching the AttachmentsHistory base manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.AttachmentsHistoryRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.AttachmentsHistory, Guid>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate AttachmentsHistoryRepository object for callers that ask for
            // IAttachmentsHistoryRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.AttachmentsHistoryRepository, Core.Contracts.Repository.IAttachmentsHistoryRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Keyed by Guid, matching the NotesHistory base manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.NotesHistoryRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.NotesHistory, Guid>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate NotesHistoryRepository object for callers that ask for
            // INotesHistoryRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.NotesHistoryRepository, Core.Contracts.Repository.INotesHistoryRepository>()
                .ReusedWithin(ReuseScope.Request);
            // Keyed by Guid, matching the RequirementsHistory base manager.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.RequirementsHistoryRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.RequirementsHistory, Guid>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate RequirementsHistoryRepository object for callers that ask for
            // IRequirementsHistoryRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.RequirementsHistoryRepository, Core.Contracts.Repository.IRequirementsHistoryRepository>()
                .ReusedWithin(ReuseScope.Request);

            // The view repositories from here on are keyed by int. A caller must ask with that
            // exact key type, or Funq finds no registration.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewFunctionalSpecStatsByReleaseRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Views.ViewFunctionalSpecStatsByRelease, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate ViewFunctionalSpecStatsByReleaseRepository object for callers that ask
            // for IViewFunctionalSpecStatsByReleaseRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewFunctionalSpecStatsByReleaseRepository, Core.Contracts.Repository.IViewFunctionalSpecStatsByReleaseRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Keyed by int, like the other release statistics views.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewTestStatsByReleaseRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Views.ViewTestStatsByRelease, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate ViewTestStatsByReleaseRepository object for callers that ask for
            // IViewTestStatsByReleaseRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewTestStatsByReleaseRepository, Core.Contracts.Repository.IViewTestStatsByReleaseRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Keyed by int, like the other release statistics views.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewTestRunStatsByReleaseRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Views.ViewTestRunStatsByRelease, int>>()
                 .ReusedWithin(ReuseScope.Request);
            // A separate ViewTestRunStatsByReleaseRepository object for callers that ask for
            // IViewTestRunStatsByReleaseRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewTestRunStatsByReleaseRepository, Core.Contracts.Repository.IViewTestRunStatsByReleaseRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Keyed by int, like the other release statistics views.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewTestSetStatsByReleaseRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Views.ViewTestSetStatsByRelease, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate ViewTestSetStatsByReleaseRepository object for callers that ask for
            // IViewTestSetStatsByReleaseRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewTestSetStatsByReleaseRepository, Core.Contracts.Repository.IViewTestSetStatsByReleaseRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Keyed by int, like the other release statistics views.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewBugStatsByReleaseRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Views.ViewBugStatsByRelease, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate ViewBugStatsByReleaseRepository object for callers that ask for
            // IViewBugStatsByReleaseRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewBugStatsByReleaseRepository, Core.Contracts.Repository.IViewBugStatsByReleaseRepository>()
                .ReusedWithin(ReuseScope.Request);

            // Keyed by int, like the other release statistics views.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewWorkHoursStatsByReleaseRepository, Core.Contracts.Repository.IDataRepository<Common.Domain.Views.ViewWorkHoursStatsByRelease, int>>()
                .ReusedWithin(ReuseScope.Request);
            // A separate ViewWorkHoursStatsByReleaseRepository object for callers that ask for
            // IViewWorkHoursStatsByReleaseRepository.
            container.RegisterAutoWiredAs<Core.Repository.Repositories.ViewWorkHoursStatsByReleaseRepository, Core.Contracts.Repository.IViewWorkHoursStatsByReleaseRepository>()
                .ReusedWithin(ReuseScope.Request);
        }
    }
}
