/*
 * Configures a Simple Injector container in one pass. Init sets a per-web-request default scoped
 * lifestyle and registers a few singletons. It then fills Initialize.Options from the settings
 * provider and runs the shared Initialize steps. After that it adds the helper types, cache
 * replacements and per-entity rule sets defined here, and finally verifies the container. The
 * later steps replace earlier registrations by turning AllowOverridingRegistrations on, and
 * OverrideBizLogic turns it off when it finishes. Each IBizLogic<T> and IDomainValidator<T>
 * registered here is a delegate that builds the object from separately resolved rule instances, so
 * the lists in this class decide which rules each entity receives.
 */
using Bootstrapper.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager;
using ZALNETIA.Core.Manager.BizLogic;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateOpened.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasStatusCode.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestId.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTitle.PrePost;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestRunId.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasUpdateUserId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre.BeforeDelete;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Person.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Person.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Release.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Release.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Test.BeforeDelete;
using ZALNETIA.Core.Manager.BizLogic.Rules.Test.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSet.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.PrePost;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.ProjectTask.Pre;
using ZALNETIA.Core.Manager.Validation;
using ZALNETIA.Core.Manager.Validation.Rules.TestRunResult;
using ZALNETIA.Core.Manager.Validation.Rules.Folder;
using ZALNETIA.Core.Manager.Validation.Rules.Preference;
using ZALNETIA.Core.Manager.Validation.Rules.Person;
using ZALNETIA.Core.Manager.Validation.Rules.LinkedItem;
using ZALNETIA.Core.Manager.Validation.Rules.ValidationEntity;
using welvoDor.Host.Security;
using welvoDor.Host.Security.Interfaces;
using welvoDor.Service;
using welvoDor.Service.Common;
using welvoDor.Service.Contracts;
using welvoDor.Service.Entity.Mapping;
using SimpleInjector;
using SimpleInjector.Diagnostics;
using SimpleInjector.Integration.Web;
using ICacheClient = ServiceStack.CacheAccess.ICacheClient;
using MemoryCacheClient = ServiceStack.CacheAccess.Providers.MemoryCacheClient;
using ContainerExtensions = Bootstrapper.Common.ContainerExtensions;

namespace welvoDor.Bootstrapper
{
    /// <summary>
    /// Static class with no fields of its own. The only state it touches is the container passed in
    /// and the process-wide Initialize.Options, which SetInitOptions writes and the
    /// ILorbevelRequestContext registration reads.
    /// </summary>
    public static class Bootstrapper
    {
        /// <summary>
        /// Must run once per container and before anything is resolved from it. Simple Injector
        /// locks a container on its first resolution and rejects registrations after that, so every
        /// step below only registers, and Verify at the end is the first resolution. A second call
        /// on the same container fails because Verify has already locked it.
        /// </summary>
        public static void Init(Container container)
        {
            // Sets what Lifestyle.Scoped means for this container: one instance per web request,
            // shared by every resolution within that request and created anew for the next one. It
            // is set first because Simple Injector rejects a scoped registration made while no
            // default scoped lifestyle exists.
            container.Options.DefaultScopedLifestyle = new WebRequestLifestyle();

            // One settings object serves two purposes. It becomes the IGlobalSettingsProvider
            // singleton and is also read directly by SetInitOptions, so the choice made during
            // setup and the settings served at runtime come from the same instance.
            var globalSettingsProvider = new AppSettingsProvider();

            // A delegate registration that returns the captured instance. As a singleton, the
            // delegate runs once and its result is reused, and the container never constructs
            // AppSettingsProvider itself.
            container.RegisterSingleton<IGlobalSettingsProvider>(() => globalSettingsProvider);
            // These singletons are built by the container and live as long as it does, so anything
            // they take in their constructors is held for that whole lifetime. Verify's
            // diagnostics report a lifestyle mismatch if such a constructor dependency is
            // shorter-lived.
            container.RegisterSingleton<IScopeSupportProvider, ScopeSupportProvider>();
            container.RegisterSingleton<ZALNETIA.Core.Contracts.Manager.IDynamicManagerFactory, DynamicManagerFactory>();
            container.RegisterSingleton<IFileProvider, ZALNETIA.Core.Business.FileProvider>();            
            
            // Registered before the Initialize steps. Any later registration of
            // IContextSecurityHelper only replaces this one if AllowOverridingRegistrations is
            // true at that moment; otherwise Simple Injector throws on the duplicate.
            container.RegisterForScope<ZALNETIA.Core.Contracts.Manager.Helpers.IContextSecurityHelper, ZALNETIA.Core.Manager.Helpers.ContextSecurityHelper>();
            
            // Writes the static Initialize.Options before the Initialize steps run. Moving this
            // call below them would leave those steps with whatever Initialize.Options held
            // beforehand.
            SetInitOptions(globalSettingsProvider);
            
            // The shared Initialize steps register into this same container, in this order. A
            // service they register can only be registered again by a later step while
            // AllowOverridingRegistrations is true, which InitCaching and OverrideBizLogic turn on
            // before they register.
            Initialize.Common(container);
            Initialize.Config(container);
            Initialize.Business(container);
            Initialize.Repositories(container);
            Initialize.Managers(container);

            // Registers the helper types and, through NewBizLogic, the concrete rule types. The
            // delegates in OverrideBizLogic only resolve those types when they are invoked, so
            // what matters is that both steps run before Verify locks the container.
            InitSOAPServiceTypes(container);
            InitServices(container);
            // Replaces the cache services. With overriding on, the last registration for a service
            // replaces the earlier ones, so this must run after the Initialize steps for these
            // bindings to be the ones in effect.
            InitCaching(container);
            // Runs last among the registration steps because it leaves
            // AllowOverridingRegistrations false. A step moved after it that registers an already
            // registered service would throw.
            OverrideBizLogic(container);

            // Resolves every registration once and invokes each delegate. A rule type that cannot
            // be built, or a service that a delegate asks for but nobody registered, therefore
            // fails here at startup instead of on a first request. This also locks the container,
            // so no registration may follow.
            container.Verify();

            // Looks up the InstanceProducer for ICacheClient, which InitCaching registered as
            // MemoryCacheClient. It marks that registration so Simple Injector does not report the
            // DisposableTransientComponent diagnostic for it; the string is the justification the
            // API requires. GetRegistration returns null for an unregistered service, so removing
            // the ICacheClient registration would make this line throw a NullReferenceException.
            container.GetRegistration(typeof(ICacheClient))
                .Registration.SuppressDiagnosticWarning(DiagnosticType.DisposableTransientComponent, "Use memory cache client.");
        }

        /// <summary>
        /// Re-registers the cache services with overriding enabled. Each registration here replaces
        /// any earlier one for the same service instead of throwing.
        /// </summary>
        private static void InitCaching(Container container)
        {
            container.Options.AllowOverridingRegistrations = true;
            // Backs ICacheClient with ServiceStack's in-process MemoryCacheClient, so cached
            // entries are held in the memory of that client instance and are not shared with other
            // processes.
            container.RegisterForScope<ICacheClient, MemoryCacheClient>();
            // Binds IQacRepositoryCache to QacRepositoryCacheStub from ZALNETIA.Caching, replacing
            // any binding registered before this point.
            container.RegisterForScope<IQacRepositoryCache, ZALNETIA.Caching.QacRepositoryCacheStub>();
            container.Options.AllowOverridingRegistrations = true;
        }

        /// <summary>
        /// Copies the settings provider's choice into the process-wide Initialize.Options rather
        /// than into the container. The values therefore also apply to any other container
        /// configured later in the same process.
        /// </summary>
        private static void SetInitOptions(IGlobalSettingsProvider globalSettingsProvider)
        {
            // For example, UseRegistrySettings returning true gives ConfigType.Registry, and false
            // gives ConfigType.File; no third value is produced.
            Initialize.Options.ConfigType = globalSettingsProvider.UseRegistrySettings ? ConfigType.Registry : ConfigType.File;
            // Always true after this call, whatever the settings provider returns.
            Initialize.Options.ConfigUsesSettingsProvider = true;
        }

        public static void InitServices(Container container)
        {
        }

        /// <summary>
        /// Public, so it can be called on its own. On a container that Init has already verified,
        /// however, these registrations throw because the container is locked.
        /// </summary>
        public static void InitSOAPServiceTypes(Container container)
        {
            // Each helper interface maps to one implementation through RegisterForScope, the same
            // way IContextSecurityHelper is registered in Init.
            container.RegisterForScope<IBasicAuthenticator, BasicAuthenticator>();
            container.RegisterForScope<IContextProvider, ContextProvider>();
            container.RegisterForScope<IDtoMapper, DtoMapper>();
            container.RegisterForScope<ILoadByCriteriaOperationHelper, LoadByCriteriaOperationHelper>();
            container.RegisterForScope<IServiceHelper, ServiceHelper>();
            container.RegisterForScope<IEmailHelper, EmailHelper>();
            container.RegisterForScope<ISortingParamsCreator, SortingParamsCreator>();
            container.RegisterForScope<ILoginInfoHelper, LoginInfoHelper>();

            // Called from here rather than from Init, so the concrete rule types are registered
            // whenever InitSOAPServiceTypes runs.
            NewBizLogic(container);
        }

        /// <summary>
        /// Registers concrete rule types, mostly open generics closed per entity, that the
        /// delegates in the BizLogicFor methods later resolve with container.GetInstance. Explicit
        /// registration gives these types RegisterForScope's lifestyle. Rule types resolved there
        /// but not registered here depend either on the Initialize registrations or on the
        /// container resolving concrete types it was not given.
        /// </summary>
        private static void NewBizLogic(Container container)
        {
            // Defect gets both its alert rule and its project filter. The same pair is repeated
            // for every entity whose BizLogicFor method passes a SendAlertByUserChoice rule.
            container.RegisterForScope<SendAlertByUserChoice<Defect>>();
            container.RegisterForScope<SoapProjectsFilter<Defect>>();

            // Concrete validation rule, resolved by the Folder validator built in
            // BizLogicForFolder.
            container.RegisterForScope<ZALNETIA.Core.Manager.Validation.Rules.Folder.CheckFolderAccessForSoap>();

            // Folder gets only a filter, because BizLogicForFolder passes no
            // SendAlertByUserChoice<Folder>.
            container.RegisterForScope<SoapProjectsFilter<Folder>>();

            container.RegisterForScope<SendAlertByUserChoice<Release>>();
            container.RegisterForScope<SoapProjectsFilter<Release>>();

            container.RegisterForScope<SendAlertByUserChoice<Requirement>>();
            container.RegisterForScope<SoapProjectsFilter<Requirement>>();

            container.RegisterForScope<SendAlertByUserChoice<Test>>();
            container.RegisterForScope<SoapProjectsFilter<Test>>();

            container.RegisterForScope<SendAlertByUserChoice<TestSet>>();
            container.RegisterForScope<SoapProjectsFilter<TestSet>>();

            container.RegisterForScope<SendAlertByUserChoice<Contact>>();
            container.RegisterForScope<SoapProjectsFilter<Contact>>();

            // Resolved only by the Preference validator built in BizLogicForPreference.
            container.RegisterForScope<CheckFieldsForPreference>();

            container.RegisterForScope<SendAlertByUserChoice<ProjectTask>>();
            container.RegisterForScope<SoapProjectsFilter<ProjectTask>>();

            // Project filters for the entities whose rule sets in this class receive no
            // SendAlertByUserChoice rule.
            container.RegisterForScope<SoapProjectsFilter<TestConfiguration>>();
            container.RegisterForScope<SoapProjectsFilter<TestSetItem>>();
            container.RegisterForScope<SoapProjectsFilter<TestStep>>();
            container.RegisterForScope<SoapProjectsFilter<TestRunResult>>();
            container.RegisterForScope<SoapProjectsFilter<TestRun>>();
            container.RegisterForScope<SoapProjectsFilter<TestRunItem>>();

            // LinkedItem's project filter. BizLogicForLinkedItem also passes
            // ParentEntityInfoFilter<LinkedItem>, which is not registered here.
            container.RegisterForScope<SoapProjectsFilter<LinkedItem>>();

            // The three rules that BizLogicForValidation passes to DomainValidator<Validation,
            // int>, in the same order.
            container.RegisterForScope<CheckAccessForValidation>();
            container.RegisterForScope<CheckFieldsForValidation>();
            container.RegisterForScope<CheckDuplicateSecurityEntityValidationType>();

            // The single rule that IBizLogic<Validation> receives.
            container.RegisterForScope<SetUpdateUserId<Validation>>();
        }

        /// <summary>
        /// Replaces the request context, the Preference manager and each entity's rule sets with
        /// delegate registrations. Overriding stays on for the whole method so each registration
        /// replaces any earlier one for its service. It is turned off at the end, after which a
        /// duplicate registration throws again.
        /// </summary>
        private static void OverrideBizLogic(Container container)
        {
            container.Options.AllowOverridingRegistrations = true;

            // The request context uses the lifestyle from Initialize.Options, not
            // RegisterForScope. The validators and the preference manager below all take
            // ILorbevelRequestContext, so it must be registered before they are resolved.
            container.Register<ILorbevelRequestContext, SoapRequestContext>(Initialize.Options.LorbevelContextLifestyle);

            // Builds ManagerBase by hand from four resolved services instead of letting the
            // container choose a constructor. The delegate runs on each resolution, so
            // IDomainValidator<Preference> and IBizLogic<Preference> exist by then even though
            // BizLogicForPreference registers them after this line. Simple Injector cannot see
            // GetInstance calls made inside a delegate, so Verify's lifestyle-mismatch check does
            // not cover these four dependencies.
            container.RegisterForScope<IManagerContract<Preference, int>>(() =>
                new ManagerBase<Preference, int>(
                    container.GetInstance<IDataRepository<Preference, int>>(),
                    container.GetInstance<IDomainValidator<Preference>>(),
                    container.GetInstance<IBizLogic<Preference>>(),
                    container.GetInstance<ILorbevelRequestContext>()));
        
            // Each BizLogicFor method registers services that no other one registers, so their
            // order among themselves does not change which registration is in effect. All of them
            // must run while overriding is still on.
            BizLogicForDefect(container);
            BizLogicForFolder(container);

            BizLogicForTestRunResult(container);
            BizLogicForRelease(container);
            BizLogicForRequirement(container);
            BizLogicForTest(container);
            BizLogicForTestSet(container);
            BizLogicForContact(container);
            BizLogicForLinkedItem(container);
            BizLogicForPerson(container);
            BizLogicForValidation(container);
            BizLogicForPreference(container);
            BizLogicForProjectTask(container);
            BizLogicForTestConfiguration(container);
            BizLogicForTestSetItem(container);
            BizLogicForTestStep(container);
            BizLogicForTestRun(container);
            BizLogicForTestRunItem(container);

            // From here on, registering an already registered service throws instead of replacing
            // it.
            container.Options.AllowOverridingRegistrations = false;
        }

        /// <summary>
        /// Replaces only IBizLogic&lt;Defect&gt;; this class registers no
        /// IDomainValidator&lt;Defect&gt;. The list mixes Defect-specific rules with generic rules
        /// closed over Defect, and a rule left out of it is simply not given to the
        /// BizLogic&lt;Defect&gt; that is built.
        /// </summary>
        private static void BizLogicForDefect(Container container)
        {
            // Each resolution creates a new BizLogic<Defect> and resolves every rule through that
            // rule's own registration, for example SoapProjectsFilter<Defect> and
            // SendAlertByUserChoice<Defect> from NewBizLogic. If any rule cannot be constructed,
            // this delegate throws, and Verify surfaces that at startup.
            container.RegisterForScope<IBizLogic<Defect>>(() =>
                new BizLogic<Defect>(container.GetInstance<SoapProjectsFilter<Defect>>(),
                    container.GetInstance<OrComposite<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<SetDateUpdated<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<SetDateOpened<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<SetCreateUserId<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<SetOwnerUserId<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<DefectResolved>(),
                    container.GetInstance<DefectUnresolved>(),
                    container.GetInstance<DefectClosed>(),
                    container.GetInstance<DefectUnclosed>(),
                    container.GetInstance<CalcPctCompleteByEstHrsRemaining<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<CalcEstHrsRemainingByPctComplete<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<AdjustPlanningValues<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.Defect, ZALNETIA.Common.Domain.Note>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.Defect, ZALNETIA.Common.Domain.FileAttachment>>(),
                    container.GetInstance<DeleteLinkedItems<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<StatusTemporalTransition<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<WriteAudit<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<WriteCustomFieldValues<ZALNETIA.Common.Domain.Defect>>(),
                    container.GetInstance<SendNotificationForDefect>(),
                    container.GetInstance<SendAlertByUserChoice<ZALNETIA.Common.Domain.Defect>>()
                ));
        }

        /// <summary>
        /// Folder gets both a validator and a rule set here. As with every DomainValidator in this
        /// class, the first argument is the request context and the rules follow it.
        /// </summary>
        private static void BizLogicForFolder(Container container)
        {
            // Uses CheckFolderAccessForSoap, registered in NewBizLogic, as its access rule,
            // alongside the entity-code check and the Folder name, description, uniqueness and
            // parent checks.
            container.RegisterForScope<IDomainValidator<ZALNETIA.Common.Domain.Folder>>(()=>
                new DomainValidator<ZALNETIA.Common.Domain.Folder, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntityCodeSpecificEntity.CheckEntityCodeWithContext<ZALNETIA.Common.Domain.Folder>>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Folder.CheckFolderAccessForSoap>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Folder.CheckFolderName>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Folder.CheckFolderDescription>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Folder.CheckFolderIsUnique>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Folder.CheckFolderParent>()
                    ));

            // Unlike Defect's list, the Folder rule set has no OrComposite, WriteAudit or
            // SendAlertByUserChoice rule. It passes SendNotificationNoHistory<Folder> instead of
            // an entity-specific notification rule.
            container.RegisterForScope<IBizLogic<ZALNETIA.Common.Domain.Folder>>(()=>
                new BizLogic<ZALNETIA.Common.Domain.Folder>(
                    container.GetInstance<SoapProjectsFilter<ZALNETIA.Common.Domain.Folder>>(),
                    container.GetInstance<SetDateUpdated<ZALNETIA.Common.Domain.Folder>>(),
                    container.GetInstance<SetProjectFromContext<ZALNETIA.Common.Domain.Folder>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.Folder>>(),
                    container.GetInstance<SetOwnerUserId<ZALNETIA.Common.Domain.Folder>>(),
                    container.GetInstance<FillFolderDefaultValues>(),
                    container.GetInstance<ClearFolderChildEntities>(),
                    container.GetInstance<RemoveChildFolders>(),
                    container.GetInstance<SynchronizeFolderIsActive>(),
                    container.GetInstance<SetFolderParentId>(),
                    container.GetInstance<SendNotificationNoHistory<ZALNETIA.Common.Domain.Folder>>()
                ));
        }

        /// <summary>
        /// TestRunResult is checked by five validator rules, but its rule set holds only the
        /// project filter.
        /// </summary>
        private static void BizLogicForTestRunResult(Container container)
        {
            // The access rule here is the generic CheckTestReadAccess closed over TestRunResult,
            // followed by the run-specific checks on edit permission during a run, fields, status
            // code and test step id.
            container.RegisterForScope<IDomainValidator<TestRunResult>>(()=>
                new DomainValidator<TestRunResult, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntity.CheckTestReadAccess<TestRunResult>>(),
                    container.GetInstance<CheckAllowEditDuringRunSecurity>(),
                    container.GetInstance<CheckFieldsForTestRunResult>(),
                    container.GetInstance<CheckStatusCodeForTestRunResult>(),
                    container.GetInstance<CheckTestStepIdForTestRunResult>()
                ));

            container.RegisterForScope<IBizLogic<TestRunResult>>(()=>
                new BizLogic<TestRunResult>(
                    container.GetInstance<SoapProjectsFilter<TestRunResult>>()
                ));
        }

        /// <summary>
        /// Release's list adds Release-specific rules such as SetReleaseId, SetSeqNumForRelease,
        /// RecalculateSeqNums, RemoveChildReleases and UpdateReleaseStats to the generic rules
        /// closed over Release.
        /// </summary>
        private static void BizLogicForRelease(Container container)
        {
            // SetProjectFromContext<Release> appears in this list, but not in the Defect or
            // Requirement lists.
            container.RegisterForScope<IBizLogic<Release>>(()=>
                new BizLogic<Release>(
                    container.GetInstance<SoapProjectsFilter<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<OrComposite<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<SetDateUpdated<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<SetProjectFromContext<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<SetCreateUserId<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<SetOwnerUserId<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<SetReleaseId>(),
                    container.GetInstance<SetSeqNumForRelease>(),
                    container.GetInstance<SetIsActive>(),
                    container.GetInstance<RecalculateSeqNums>(),
                    container.GetInstance<RemoveChildReleases>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.Release, ZALNETIA.Common.Domain.Note>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.Release, ZALNETIA.Common.Domain.FileAttachment>>(),
                    container.GetInstance<DeleteLinkedItems<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<StatusTemporalTransition<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<WriteAudit<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<WriteCustomFieldValues<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<UpdateReleaseStats>(),
                    container.GetInstance<SendNotificationNoHistory<ZALNETIA.Common.Domain.Release>>(),
                    container.GetInstance<SendAlertByUserChoice<ZALNETIA.Common.Domain.Release>>()
                ));
        }

        /// <summary>
        /// Requirement passes its own notification and closure rules,
        /// SendNotificationForRequirement and RequirementClosed. It also passes AutoNumberingTitle,
        /// which no other entity in this class receives.
        /// </summary>
        private static void BizLogicForRequirement(Container container)
        {
            container.RegisterForScope<IBizLogic<Requirement>>(()=>
                new BizLogic<Requirement>(container.GetInstance<SoapProjectsFilter<Requirement>>(),
                    container.GetInstance<OrComposite<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<SetDateUpdated<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<SetDateOpened<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<CalcPctCompleteByEstHrsRemaining<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<CalcEstHrsRemainingByPctComplete<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<AdjustPlanningValues<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<RequirementClosed>(),
                    container.GetInstance<SetOwnerUserId<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<SetCreateUserId<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<AutoNumberingTitle>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.Requirement, ZALNETIA.Common.Domain.Note>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.Requirement, ZALNETIA.Common.Domain.FileAttachment>>(),
                    container.GetInstance<DeleteLinkedItems<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<StatusTemporalTransition<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<WriteAudit<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<WriteCustomFieldValues<ZALNETIA.Common.Domain.Requirement>>(),
                    container.GetInstance<SendNotificationForRequirement>(),
                    container.GetInstance<SendAlertByUserChoice<ZALNETIA.Common.Domain.Requirement>>()
                ));
        }

        /// <summary>
        /// Test combines Test-specific removal rules and AddNewTestVersion with the shared generic
        /// ones. Unlike Defect, Requirement, TestSet and ProjectTask, it receives none of the
        /// planning rules.
        /// </summary>
        private static void BizLogicForTest(Container container)
        {
            container.RegisterForScope<IBizLogic<Test>>(()=>
                new BizLogic<Test>(
                    container.GetInstance<SoapProjectsFilter<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<OrComposite<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<SetDateUpdated<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<SetCreateUserId<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<SetOwnerUserId<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.Test, ZALNETIA.Common.Domain.Note>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.Test, ZALNETIA.Common.Domain.FileAttachment>>(),
                    container.GetInstance<DeleteLinkedItems<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<SetProjectFromContext<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<RemoveTestVersionHistory>(),
                    container.GetInstance<RemoveTestSteps>(),
                    container.GetInstance<RemoveTestAutomations>(),
                    container.GetInstance<StatusTemporalTransition<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<AddNewTestVersion>(),
                    container.GetInstance<WriteCustomFieldValues<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<WriteAudit<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<SendNotificationNoHistory<ZALNETIA.Common.Domain.Test>>(),
                    container.GetInstance<SendAlertByUserChoice<ZALNETIA.Common.Domain.Test>>()
                ));
        }

        /// <summary>
        /// TestSet receives the planning rules and SetExecutionTypeForTestSet. DeleteTestSetItems
        /// sits beside the generic Note and FileAttachment deletions.
        /// </summary>
        private static void BizLogicForTestSet(Container container)
        {
            container.RegisterForScope<IBizLogic<TestSet>>(()=>
                new BizLogic<TestSet>(
                    container.GetInstance<SoapProjectsFilter<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<OrComposite<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<SetDateUpdated<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<CalcPctCompleteByEstHrsRemaining<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<CalcEstHrsRemainingByPctComplete<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<AdjustPlanningValues<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<SetCreateUserId<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<SetOwnerUserId<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<SetExecutionTypeForTestSet>(),
                    container.GetInstance<StatusTemporalTransition<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<DeleteTestSetItems>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.TestSet, ZALNETIA.Common.Domain.Note>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.TestSet, ZALNETIA.Common.Domain.FileAttachment>>(),
                    container.GetInstance<DeleteLinkedItems<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<WriteCustomFieldValues<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<WriteAudit<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<SendNotificationNoHistory<ZALNETIA.Common.Domain.TestSet>>(),
                    container.GetInstance<SendAlertByUserChoice<ZALNETIA.Common.Domain.TestSet>>()
                ));
        }

        /// <summary>
        /// Contact's list has no SetDateUpdated, SetCreateUserId or notification rule;
        /// SendAlertByUserChoice&lt;Contact&gt; is its only alert-related rule.
        /// </summary>
        private static void BizLogicForContact(Container container)
        {
            container.RegisterForScope<IBizLogic<Contact>>(()=>
                new BizLogic<Contact>(
                    container.GetInstance<SoapProjectsFilter<ZALNETIA.Common.Domain.Contact>>(),
                    container.GetInstance<OrComposite<ZALNETIA.Common.Domain.Contact>>(),
                    container.GetInstance<SetProjectFromContext<ZALNETIA.Common.Domain.Contact>>(),
                    container.GetInstance<SetOwnerUserId<ZALNETIA.Common.Domain.Contact>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.Contact>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.Contact, ZALNETIA.Common.Domain.Note>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.Contact, ZALNETIA.Common.Domain.FileAttachment>>(),
                    container.GetInstance<DeleteLinkedItems<ZALNETIA.Common.Domain.Contact>>(),
                    container.GetInstance<StatusTemporalTransition<ZALNETIA.Common.Domain.Contact>>(),
                    container.GetInstance<WriteAudit<ZALNETIA.Common.Domain.Contact>>(),
                    container.GetInstance<WriteCustomFieldValues<ZALNETIA.Common.Domain.Contact>>(),
                    container.GetInstance<SendAlertByUserChoice<ZALNETIA.Common.Domain.Contact>>()
                ));
        }

        /// <summary>
        /// LinkedItem gets both a validator and a rule set here.
        /// </summary>
        private static void BizLogicForLinkedItem(Container container)
        {
            // Six rules follow the request context. ParentEntityExists<LinkedItem> is the generic
            // embedded-entity check, and the others are LinkedItem-specific.
            container.RegisterForScope<IDomainValidator<LinkedItem>>(()=>
                new DomainValidator<LinkedItem, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.LinkedItem.CheckTraceabilityAccess>(),
                    container.GetInstance<CheckIfItemIsLinkedToItself>(),
                    container.GetInstance<CheckLinkedItemLinkType>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEmbeddedDomainEntity.ParentEntityExists<LinkedItem>>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.LinkedItem.LinkedEntityExists>(),
                    container.GetInstance<CheckLinkedItemIsUnique>()
                ));

            // Combines the project filter with ParentEntityInfoFilter<LinkedItem>, and ends with
            // UpdateLinkParents.
            container.RegisterForScope<IBizLogic<LinkedItem>>(()=>
                new BizLogic<LinkedItem>(
                    container.GetInstance<SoapProjectsFilter<ZALNETIA.Common.Domain.LinkedItem>>(),
                    container.GetInstance<ParentEntityInfoFilter<LinkedItem>>(),
                    container.GetInstance<SetDateUpdated<ZALNETIA.Common.Domain.LinkedItem>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.LinkedItem>>(),
                    container.GetInstance<SendNotificationNoHistory<ZALNETIA.Common.Domain.LinkedItem>>(),
                    container.GetInstance<UpdateLinkParents>()
                ));
        }

        /// <summary>
        /// Unlike most entities here, Person's rule set receives no SoapProjectsFilter, so this
        /// registration adds no project filter for Person.
        /// </summary>
        private static void BizLogicForPerson(Container container)
        {
            // Combines the SOAP-specific CheckFieldsForPersonForSoap with access,
            // department-count, duplicate, time-zone and password checks closed over Person.
            container.RegisterForScope<IDomainValidator<ZALNETIA.Common.Domain.Security.Person>>(()=>
                new DomainValidator<ZALNETIA.Common.Domain.Security.Person, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.IEntity.CheckAccess<ZALNETIA.Common.Domain.Security.Person>>(),
                    container.GetInstance<ZALNETIA.Core.Manager.Validation.Rules.Person.CheckMaxPersonsCountInDept<ZALNETIA.Common.Domain.Security.Person>>(),
                    container.GetInstance<CheckFieldsForPersonForSoap>(),
                    container.GetInstance<CheckDuplicateEmailForPerson<ZALNETIA.Common.Domain.Security.Person>>(),
                    container.GetInstance<CheckForDuplicatePerson<ZALNETIA.Common.Domain.Security.Person>>(),
                    container.GetInstance<CheckTimeZoneCodeForPerson<ZALNETIA.Common.Domain.Security.Person>>(),
                    container.GetInstance<CheckPasswordAdvancedSecurity<ZALNETIA.Common.Domain.Security.Person>>()
                ));

            // Six rules covering department setup, update user id, password processing, audit and
            // the person's departments and privileges.
            container.RegisterForScope<IBizLogic<ZALNETIA.Common.Domain.Security.Person>>(()=>
                new BizLogic<ZALNETIA.Common.Domain.Security.Person>(
                    container.GetInstance<SetPrimaryDeptId<ZALNETIA.Common.Domain.Security.Person>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.Security.Person>>(),
                    container.GetInstance<ProcessPassword<ZALNETIA.Common.Domain.Security.Person>>(),
                    container.GetInstance<WriteAudit<ZALNETIA.Common.Domain.Security.Person>>(),
                    container.GetInstance<AddPersonDepts<ZALNETIA.Common.Domain.Security.Person>>(),
                    container.GetInstance<AddPersonPrivs<ZALNETIA.Common.Domain.Security.Person>>()
                ));
        }

        /// <summary>
        /// Both Validation registrations resolve only types registered in this class: the three
        /// rules and SetUpdateUserId&lt;Validation&gt; from NewBizLogic, and the request context
        /// from OverrideBizLogic.
        /// </summary>
        private static void BizLogicForValidation(Container container)
        {
            container.RegisterForScope<IDomainValidator<Validation>>(()=>
                new DomainValidator<Validation, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<CheckAccessForValidation>(),
                    container.GetInstance<CheckFieldsForValidation>(),
                    container.GetInstance<CheckDuplicateSecurityEntityValidationType>()
                ));

            container.RegisterForScope<IBizLogic<Validation>>(()=>
                new BizLogic<Validation>(
                    container.GetInstance<SetUpdateUserId<Validation>>()
                ));
        }

        /// <summary>
        /// Supplies the validator and the rule set that the Preference manager delegate in
        /// OverrideBizLogic resolves.
        /// </summary>
        private static void BizLogicForPreference(Container container)
        {
            container.RegisterForScope<IDomainValidator<Preference>>(()=>
                new DomainValidator<Preference, int>(
                    container.GetInstance<ILorbevelRequestContext>(),
                    container.GetInstance<CheckFieldsForPreference>()
                ));

            // BizLogic<Preference> is created with no rules at all.
            container.RegisterForScope<IBizLogic<Preference>>(()=>
                new BizLogic<Preference>()
                );
        }

        /// <summary>
        /// Two filters come first, SoapProjectsFilter and TaskTypeCodeFilterForProjectTask,
        /// followed by the composite, the setters and the remaining rules.
        /// </summary>
        private static void BizLogicForProjectTask(Container container)
        {
            container.RegisterForScope<IBizLogic<ProjectTask>>(()=>
                new BizLogic<ProjectTask>(
                    container.GetInstance<SoapProjectsFilter<ProjectTask>>(),
                    container.GetInstance<TaskTypeCodeFilterForProjectTask>(),
                    container.GetInstance<OrComposite<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<SetDateUpdated<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<SetProjectFromContext<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<SetOwnerUserId<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<SetDefaultValuesForSomeFieldsOfProjectTask>(),
                    container.GetInstance<StatusTemporalTransition<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.ProjectTask, ZALNETIA.Common.Domain.Note>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.ProjectTask, ZALNETIA.Common.Domain.FileAttachment>>(),
                    container.GetInstance<DeleteLinkedItems<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<CalcPctCompleteByEstHrsRemaining<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<CalcEstHrsRemainingByPctComplete<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<AdjustPlanningValues<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<WriteCustomFieldValues<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<WriteAudit<ZALNETIA.Common.Domain.ProjectTask>>(),
                    container.GetInstance<SendAlertByUserChoice<ZALNETIA.Common.Domain.ProjectTask>>()
                ));
        }

        /// <summary>
        /// The only rule set in this class that receives SetDateCreated.
        /// </summary>
        private static void BizLogicForTestConfiguration(Container container)
        {
            container.RegisterForScope<IBizLogic<TestConfiguration>>(()=>
                new BizLogic<TestConfiguration>(
                    container.GetInstance<SoapProjectsFilter<TestConfiguration>>(),
                    container.GetInstance<OrComposite<ZALNETIA.Common.Domain.TestConfiguration>>(),
                    container.GetInstance<SetDateCreated<ZALNETIA.Common.Domain.TestConfiguration>>(),
                    container.GetInstance<SetDateUpdated<ZALNETIA.Common.Domain.TestConfiguration>>(),
                    container.GetInstance<SetCreateUserId<ZALNETIA.Common.Domain.TestConfiguration>>(),
                    container.GetInstance<SetOwnerUserId<ZALNETIA.Common.Domain.TestConfiguration>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.TestConfiguration>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.TestConfiguration, ZALNETIA.Common.Domain.Note>>(),
                    container.GetInstance<DeleteSubEntities<ZALNETIA.Common.Domain.TestConfiguration, ZALNETIA.Common.Domain.FileAttachment>>(),
                    container.GetInstance<DeleteLinkedItems<ZALNETIA.Common.Domain.TestConfiguration>>(),
                    container.GetInstance<WriteAudit<ZALNETIA.Common.Domain.TestConfiguration>>(),
                    container.GetInstance<WriteCustomFieldValues<ZALNETIA.Common.Domain.TestConfiguration>>(),
                    container.GetInstance<SendNotificationNoHistory<ZALNETIA.Common.Domain.TestConfiguration>>()
                ));
        }

        /// <summary>
        /// Adds CurrentTestSetIdFilter after the project filter and ends with UpdateTestSet.
        /// UpdateSeqForExixstingTestSetItems is passed before SetSeqForTestSetItem.
        /// </summary>
        private static void BizLogicForTestSetItem(Container container)
        {
            container.RegisterForScope<IBizLogic<TestSetItem>>(()=>
                new BizLogic<TestSetItem>(
                    container.GetInstance<SoapProjectsFilter<TestSetItem>>(),
                    container.GetInstance<CurrentTestSetIdFilter>(),
                    container.GetInstance<OrComposite<ZALNETIA.Common.Domain.TestSetItem>>(),
                    container.GetInstance<SetDateUpdated<ZALNETIA.Common.Domain.TestSetItem>>(),
                    container.GetInstance<UpdateSeqForExixstingTestSetItems>(),
                    container.GetInstance<SetSeqForTestSetItem>(),
                    container.GetInstance<SetCreateUserId<ZALNETIA.Common.Domain.TestSetItem>>(),
                    container.GetInstance<SetOwnerUserId<ZALNETIA.Common.Domain.TestSetItem>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.TestSetItem>>(),
                    container.GetInstance<WriteAudit<ZALNETIA.Common.Domain.TestSetItem>>(),
                    container.GetInstance<UpdateTestSet>()
                ));
        }

        /// <summary>
        /// The only list here in which a filter, CurrentTestIdFilter&lt;TestStep&gt;, is passed
        /// before SoapProjectsFilter.
        /// </summary>
        private static void BizLogicForTestStep(Container container)
        {
            container.RegisterForScope<IBizLogic<TestStep>>(()=>
                new BizLogic<TestStep>(
                    container.GetInstance<CurrentTestIdFilter<ZALNETIA.Common.Domain.TestStep>>(),
                    container.GetInstance<SoapProjectsFilter<ZALNETIA.Common.Domain.TestStep>>(),
                    container.GetInstance<SetDateUpdated<ZALNETIA.Common.Domain.TestStep>>(),
                    container.GetInstance<SetTestFromContext<ZALNETIA.Common.Domain.TestStep>>(),
                    container.GetInstance<SetCreateUserId<ZALNETIA.Common.Domain.TestStep>>(),
                    container.GetInstance<SetUpdateUserId<ZALNETIA.Common.Domain.TestStep>>(),
                    container.GetInstance<SetTestStepSeq>(),
                    container.GetInstance<DeleteAttachments>(),
                    container.GetInstance<UpdateIsTokenized>(),
                    container.GetInstance<WriteAudit<ZALNETIA.Common.Domain.TestStep>>()
                ));
        }

        /// <summary>
        /// Pairs IsCreatorFilter&lt;TestRun&gt; with the project filter. It uses the
        /// entity-specific WriteAuditForTestRun and SendTestRunAlert instead of the generic
        /// WriteAudit and SendAlertByUserChoice.
        /// </summary>
        private static void BizLogicForTestRun(Container container)
        {
            container.RegisterForScope<IBizLogic<TestRun>>(()=>
                new BizLogic<TestRun>(
                    container.GetInstance<SoapProjectsFilter<ZALNETIA.Common.Domain.TestRun>>(),
                    container.GetInstance<IsCreatorFilter<TestRun>>(),
                    container.GetInstance<SetCreateUserId<ZALNETIA.Common.Domain.TestRun>>(),
                    container.GetInstance<UpdateTestSetStats>(),
                    container.GetInstance<UpdateTestStats>(),
                    container.GetInstance<WriteAuditForTestRun>(),
                    container.GetInstance<SendTestRunAlert>()
                ));
        }

        /// <summary>
        /// Three rules: the project filter, CurrentTestRunIdFilter&lt;TestRunItem&gt; and
        /// WriteCustomFieldValues&lt;TestRunItem&gt;.
        /// </summary>
        private static void BizLogicForTestRunItem(Container container)
        {
            container.RegisterForScope<IBizLogic<TestRunItem>>(()=>
                new BizLogic<TestRunItem>(
                    container.GetInstance<SoapProjectsFilter<ZALNETIA.Common.Domain.TestRunItem>>(),
                    container.GetInstance<CurrentTestRunIdFilter<ZALNETIA.Common.Domain.TestRunItem>>(),
                    container.GetInstance<WriteCustomFieldValues<ZALNETIA.Common.Domain.TestRunItem>>()
                ));
        }
    }
}
