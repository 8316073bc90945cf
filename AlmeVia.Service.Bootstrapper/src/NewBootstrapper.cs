/*
 * Builds the Simple Injector container for the REST service. Init stores the settings provider and
 * registers a few singletons. It then points the shared Bootstrapper.Common initializer at that
 * provider and runs its Common, Config, Business, Repositories and Managers steps in that order.
 * Finally RestInit adds service-specific repositories, managers, DTO mapping and security
 * services, replaces per-entity validators and business-rule chains, sets process-wide
 * ServiceStack.Text JSON options and swaps in an in-memory cache. Replacements happen only while
 * AllowOverridingRegistrations is switched on, and the flag is switched off again afterwards, so
 * any other duplicate registration still throws. SetLifestyle is called separately to pick the
 * scoped lifestyle.
 */
using System;
using System.Collections.Generic;
using Bootstrapper.Common;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRunItem.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRunResult.Pre;
using ZALNETIA.Core.Manager.Validation.Rules.TestHost;
using SimpleInjector;
using ServiceStack.CacheAccess.Providers;
using ServiceStack.Text;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Mapping.Common;
using AlmeVia.Service.Entity.Validation.Common;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Manager;
using AlmeVia.TrialSignup.Manager.Actions;
using AlmeVia.TrialSignup.Repository;
using ZALNETIA.Core.Manager;
using ZALNETIA.Core.Manager.FilteringDecorators;
using ZALNETIA.Core.Manager.Helpers;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager;
using ServiceStack.CacheAccess;
using ZALNETIA.Core.Contracts.Manager.AutomationBridge;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Business.Security;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Manager.BizLogic.Rules;
using ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.FileAttachment.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre.BeforeDelete;
using ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestRun.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Note.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Note.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Person.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Person.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Project.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post;
using ZALNETIA.Core.Manager.Validation;
using ZALNETIA.Core.Manager.Validation.Rules.TestStep;
using ZALNETIA.Core.Manager.Validation.Rules.Requirement;
using ZALNETIA.Core.Manager.Validation.Rules.Defect;
using ZALNETIA.Core.Manager.Validation.Rules.FileAttachment;
using ZALNETIA.Core.Manager.Validation.Rules.Folder;
using ZALNETIA.Core.Manager.Validation.Rules.Note;
using ZALNETIA.Core.Manager.Validation.Rules.Person;
using ZALNETIA.Core.Manager.Validation.Rules.Release;
using ZALNETIA.Core.Manager.Validation.Rules.Test;
using ZALNETIA.Core.Manager.Validation.Rules.TestRun;
using ZALNETIA.Core.Manager.Validation.Rules;
using ZALNETIA.Core.Manager.Validation.Rules.Automation;
using BizRules = ZALNETIA.Core.Manager.BizLogic.Rules;
using ValidationRules = ZALNETIA.Core.Manager.Validation.Rules;

namespace AlmeVia.Service.Bootstrapper
{
    /// <summary>
    /// Static composition root with no instance state other than the settings provider field. Every
    /// method takes the container and only adds or replaces registrations on it.
    /// </summary>
    public static class NewBootstrapper
    {
        /// <summary>
        /// Set once at the start of Init and read by SetInitOptions and by the singleton lambda
        /// registered for IGlobalSettingsProvider. Calling Init again would overwrite it, but the
        /// singleton keeps whatever value it saw when it was first built.
        /// </summary>
        private static IGlobalSettingsProvider _globalSettingsProvider;

        /// <summary>
        /// The order matters. The field must be set before SetInitOptions reads
        /// UseRegistrySettings, and the shared Initialize steps must run before RestInit, because
        /// RestInit's overriding blocks are meant to replace registrations made there.
        /// </summary>
        public static void Init(Container container, IGlobalSettingsProvider settingsProvider)
        {
            _globalSettingsProvider = settingsProvider;
            // Registered through a lambda over the static field rather than as the instance
            // directly, so resolving the provider always yields the object handed to Init.
            container.RegisterSingleton<IGlobalSettingsProvider>(() => _globalSettingsProvider);
            container.RegisterSingleton<IScopeSupportProvider, ScopeSupportProvider>();
            container.RegisterSingleton<IDynamicManagerFactory, DynamicManagerFactory>();

            // Must run before the Initialize calls below so they see the chosen ConfigType and the
            // ConfigUsesSettingsProvider flag.
            SetInitOptions();
            // The five shared initialization steps run in this fixed sequence. Each one receives
            // the same container, so later steps can rely on what earlier ones registered.
            global::Bootstrapper.Common.Initialize.Common(container);
            global::Bootstrapper.Common.Initialize.Config(container);
            global::Bootstrapper.Common.Initialize.Business(container);
            global::Bootstrapper.Common.Initialize.Repositories(container);
            global::Bootstrapper.Common.Initialize.Managers(container);
            // Runs last so the REST-specific registrations and overrides are applied on top of
            // everything the shared initializer set up.
            RestInit(container);
        }

        /// <summary>
        /// The hybrid is checked each time a scoped instance is resolved. If HttpContext.Current is
        /// non-null at that moment, the instance lives for the web request; otherwise it lives for
        /// the current async scope. This must be set before any registration that relies on the
        /// default scoped lifestyle.
        /// </summary>
        public static void SetLifestyle(Container container)
        {
            // The self-hosted (HttpListener) AppHost has no HttpContext: there each request runs in
            // an async scope that the host opens around it.
            container.Options.DefaultScopedLifestyle = Lifestyle.CreateHybrid(() => System.Web.HttpContext.Current != null, new SimpleInjector.Integration.Web.WebRequestLifestyle(), new SimpleInjector.Lifestyles.AsyncScopedLifestyle());
        }

        /// <summary>
        /// Writes to static options on the shared initializer, so the values affect every later
        /// Initialize call in the process.
        /// </summary>
        private static void SetInitOptions()
        {
            // A true UseRegistrySettings selects registry-based configuration; false selects
            // file-based configuration. There is no third option here.
            global::Bootstrapper.Common.Initialize.Options.ConfigType = _globalSettingsProvider.UseRegistrySettings ? global::Bootstrapper.Common.ConfigType.Registry : global::Bootstrapper.Common.ConfigType.File;
            global::Bootstrapper.Common.Initialize.Options.ConfigUsesSettingsProvider = true;
        }

        /// <summary>
        /// The order is: FileProvider, then plain additions (repositories, managers, services),
        /// then the overriding sections. Because the lambdas resolve dependencies only when the
        /// service is built, the order of the plain additions among themselves does not affect
        /// which implementation is injected.
        /// </summary>
        private static void RestInit(Container container)
        {
            // Registered here rather than in RestManagers because the attachment manager factory
            // there resolves IFileProvider.
            container.RegisterSingleton<IFileProvider, FileProvider>();
            RestRepositories(container);
            RestManagers(container);
            RestServices(container);
            OverrideBizLogic(container);
            InitSerializations();
            InitCaching(container);
        }

        /// <summary>
        /// Replaces whatever ICacheClient was registered earlier with a process-wide
        /// MemoryCacheClient, so cached data lives only in this process's memory.
        /// </summary>
        private static void InitCaching(Container container)
        {
            // Without this flag Simple Injector throws on a second registration of ICacheClient.
            // The flag is reset right after so unintended duplicates elsewhere still fail.
            container.Options.AllowOverridingRegistrations = true;
            container.RegisterSingleton<ICacheClient, MemoryCacheClient>();
            container.Options.AllowOverridingRegistrations = false;
        }

        /// <summary>
        /// Both settings are static ServiceStack.Text configuration. They apply to all JSON
        /// deserialization in the process, not only to this container.
        /// </summary>
        private static void InitSerializations()
        {
            // Every nullable bool read from JSON goes through CustomBoolDeserialization instead of
            // the library's default parsing.
            JsConfig<bool?>.DeSerializeFn = CustomBoolDeserialization;
            // Makes malformed input, including the ArgumentException from the bool handler,
            // surface as an error instead of being silently turned into a default value.
            JsConfig.ThrowOnDeserializationError = true;
        }

        /// <summary>
        /// Maps the raw JSON token to a nullable bool. For example, "True" and "TRUE" give true,
        /// "false" gives false, and "1" or "yes" throw. Null is never returned; null or empty input
        /// yields true.
        /// </summary>
        private static bool? CustomBoolDeserialization(string json)
        {
            // The comparison ignores case with invariant-culture rules, so the result does not
            // depend on the server's culture.
            if (string.IsNullOrEmpty(json) || json.Equals("true", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            if (json.Equals("false", StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            // Thrown with no message. With ThrowOnDeserializationError on, any token other than
            // true or false (ignoring case) fails the whole deserialization.
            throw new ArgumentException();
        }

        private static void RestServices(Container container)
        {
            // One mapper configuration is shared process-wide, while each scope gets its own
            // IDtoMapper.
            container.RegisterSingleton<IDtoMapperConfig, DtoMapperConfig>();
            container.RegisterForScope<IDtoMapper, DtoMapperBase>();
            // Both request security providers are scoped, so each request or async scope builds
            // its own instance.
            container.RegisterForScope<ISecurityByRequestProvider, ProjectSecurityProvider>();
            container.RegisterForScope<IAutomationSecurityByRequestProvider, AutomationService.AutomationSecurityProvider>();

            // The three entity validators are written with their full
            // Service.Entity.Validation.Common names, which keeps them from binding to like-named
            // types from the many imported namespaces.
            container.RegisterForScope<Service.Entity.Validation.Common.Interfaces.IEntityCodeValidator, Service.Entity.Validation.Common.EntityCodeValidator>();
            container.RegisterForScope<Service.Entity.Validation.Common.Interfaces.IReleaseTypeValidator, Service.Entity.Validation.Common.ReleaseTypeValidator>();
            container.RegisterForScope<Service.Entity.Validation.Common.Interfaces.IProjectValidator, Service.Entity.Validation.Common.ProjectValidator>();
        }

        /// <summary>
        /// Mixes plain registrations with an overriding block in the middle. Only the three
        /// registrations inside the block may replace earlier ones; IContextSecurityHelper and the
        /// trial-signup services must not already be registered, or Simple Injector throws.
        /// </summary>
        private static void RestManagers(Container container)
        {
            container.RegisterForScope<IContextSecurityHelper, ContextSecurityHelper>();

            // Opens the window in which the automation and attachment managers replace
            // registrations of the same interfaces made by the shared Managers step.
            container.Options.AllowOverridingRegistrations = true;

            // The attachment manager does not get the raw FileAttachment manager. The raw manager
            // is wrapped first in CurrentProjectFilteringManager and then in
            // FKIdAndEntityCodeFilteringManager, and both wrappers take the request context. Every
            // dependency is resolved from the container each time this factory runs.
            container.RegisterForScope<IFFkEntCodeFPAttachmentManager>(() => new AttachmentManager(container.GetInstance<IDeletedAttachmentsRepository>(), new FKIdAndEntityCodeFilteringManager<FileAttachment>(new CurrentProjectFilteringManager<FileAttachment>(container.GetInstance<IManagerContract<FileAttachment, int>>(), container.GetInstance<ILorbevelRequestContext>()), container.GetInstance<ILorbevelRequestContext>()), container.GetInstance<IFileProvider>(), container.GetInstance<IAuditNewManager>(), container.GetInstance<IStorageManager>(), container.GetInstance<IStorageHelper>(), container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<IAttachmentRepository>(), container.GetInstance<IListManagerEntityManager>(), container.GetInstance<IUnicodeConverter>()));
            // Automation test runs are served by TestRunsReadyForHostManager, which combines
            // repositories for runs ready per host, test run items and notification sending.
            container.RegisterForScope<IAutomationTestRunManager>(() => new TestRunsReadyForHostManager(container.GetInstance<ITestRunsReadyForHostRepository>(), container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ITestRunItemManager>(), container.GetInstance<ITestRunsRepository>(), container.GetInstance<INotificationSender>(), container.GetInstance<INotificationSendContext>()));
            // TestHostManager gets the generic TestHost manager contract plus host-specific
            // repositories. It replaces whatever IAutomationTestHostManager the shared initializer
            // registered.
            container.RegisterForScope<IAutomationTestHostManager>(() => new TestHostManager(container.GetInstance<IManagerContract<TestHost, int>>(), container.GetInstance<ILorbevelRequestContext>(), container.GetInstance<ITestHostRepository>(), container.GetInstance<ITestRunItemManager>(), container.GetInstance<ITestHostRunsRepository>()));

            // Closed again straight after the three replacements, so the trial-signup and edition
            // registrations below must be first-time registrations.
            container.Options.AllowOverridingRegistrations = false;

            // The signup actions are resolved as concrete types and passed in this fixed list
            // order: company, dept, person, address, dept app, person dept, project, preferences,
            // sample data, first logon token. Reordering the list changes the sequence the manager
            // receives. IEditionManager is registered only after this lambda, which works because
            // the lambda resolves it when the manager is built, not at registration time.
            container.RegisterForScope<ITrialSignupManager>(() =>
                new TrialSignupManager(new List<ISignupAction>
                                   {
                                       container.GetInstance<TrialSignup.Manager.Actions.CreateTrialCompanyAction>(),
                                       container.GetInstance<TrialSignup.Manager.Actions.CreateTrialDeptAction>(),
                                       container.GetInstance<TrialSignup.Manager.Actions.CreateTrialPersonAction>(),
                                       container.GetInstance<TrialSignup.Manager.Actions.CreateTrialAddressAction>(),
                                       container.GetInstance<TrialSignup.Manager.Actions.CreateTrialDeptAppAction>(),
                                       container.GetInstance<TrialSignup.Manager.Actions.CreateTrialPersonDeptAction>(),
                                       container.GetInstance<TrialSignup.Manager.Actions.CreateTrialProjectAction>(),
                                       container.GetInstance<TrialSignup.Manager.Actions.FillPreferencesAction>(),
                                       container.GetInstance<TrialSignup.Manager.Actions.FillSampleDataAction>(),
                                       container.GetInstance<TrialSignup.Manager.Actions.CreateFirstLogonTokenAction>()
                                   }, container.GetInstance<IEditionManager>(), container.GetInstance<IPersonManager>(),
                    container.GetInstance<IDeptManager>(), container.GetInstance<IGlobalSettingsProvider>(), container.GetInstance<ILorbevelRequestContext>()));
            container.RegisterForScope<IEditionManager, EditionManager>();
        }

        private static void RestRepositories(Container container)
        {
            // RootSitePath is read from the settings provider each time an EditionRepository is
            // constructed, not captured once at registration.
            container.RegisterForScope<IEditionRepository>(() => new EditionRepository(container.GetInstance<IGlobalSettingsProvider>().RootSitePath));
            container.RegisterForScope<ISampleDataRepository, SampleDataRepository>();
        }

        /// <summary>
        /// The whole method runs with overriding enabled, so every validator and business-logic
        /// chain below replaces the one registered earlier for the same entity.
        /// </summary>
        private static void OverrideBizLogic(Container container)
        {
            container.Options.AllowOverridingRegistrations = true;
            // Security checks then go through ContextSecurityProvider for each scope, in place of
            // the earlier ISecurityProvider registration.
            container.RegisterForScope<ISecurityProvider, ContextSecurityProvider>();

            // The per-entity sections are independent of each other. Each registers an
            // IDomainValidator, an IBizLogic, or both, for one entity type.
            BizLogicForDefect(container);
            BizLogicForFileAttachment(container);
            BizLogicForNote(container);
            BizLogicForRequirement(container);
            // Releases keep the shared validators; their chain is the shared one, with reads limited to the
            // request's project.
            container.RegisterForScope<IBizLogic<Release>>(() => new BizLogic<Release>(new IBizRule[]
            {
                container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<Release>>(),
                container.GetInstance<BizRules.Common.Filter.OrComposite<Release>>(),
                container.GetInstance<BizRules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Release>>(),
                container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<Release>>(),
                container.GetInstance<BizRules.ICustomSpecificDomainEntity.Post.WriteCustomFieldValues<Release>>()
            }));

            // Folder, project, automation, test host, test run, test step, test run item, test run
            // result and person each get their own section below.
            BizLogicForFolder(container);
            BizLogicForProject(container);
            BizLogicForAutomation(container);
            BizLogicForTestHost(container);
            BizLogicForTestRun(container);
            BizLogicForTestStep(container);
            BizLogicForTestRunItem(container);
            BizLogicForTestRunResult(container);
            BizLogicForPerson(container);
            // Restores strict registration so later code cannot silently replace these chains.
            container.Options.AllowOverridingRegistrations = false;
        }

        /// <summary>
        /// Defect gets both a validator and a business-logic chain.
        /// </summary>
        private static void BizLogicForDefect(Container container)
        {
            // The rules are handed to DomainValidator together with the request context in this
            // array order: access first, then field checks, custom fields, status transitions,
            // code lookups, folder, the two planning date pairs and custom field format.
            container.RegisterForScope<IDomainValidator<Defect>>(() => new DomainValidator<Defect, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<Defect>[]
            {
                container.GetInstance<ValidationRules.IEntity.CheckAccess<Defect>>(),
                container.GetInstance<CheckFieldsForDefect>(),
                container.GetInstance<ValidationRules.ICustomSpecificDomainEntity.CheckCustomFields<Defect>>(),
                container.GetInstance<ValidationRules.IHasStatusCode.AllowClose<Defect>>(),
                container.GetInstance<ValidationRules.IHasStatusCode.AllowApprove<Defect>>(),
                container.GetInstance<ValidationRules.IHasAssignee.AllowAssign<Defect>>(),
                container.GetInstance<CheckStatusCodeForDefect>(),
                container.GetInstance<ValidationRules.IHasStatusCode.AllowChangeStatusCode<Defect>>(),
                container.GetInstance<CheckSeverityCode>(),
                container.GetInstance<CheckPriorityCode>(),
                container.GetInstance<CheckSoftwareVersionCode>(),
                container.GetInstance<CheckHowFoundCode>(),
                container.GetInstance<CheckModuleCode>(),
                container.GetInstance<CheckFunctionalAreaCode>(),
                container.GetInstance<CheckIssueCode>(),
                container.GetInstance<CheckResolutionCode>(),
                container.GetInstance<ValidationRules.IHasFolder.CheckFolderId<Defect>>(),
                container.GetInstance<ValidationRules.IHasPlanning.CheckActStartAndActFinish<Defect>>(),
                container.GetInstance<ValidationRules.IHasPlanning.CheckEstStartAndEstFinish<Defect>>(),
                container.GetInstance<ValidationRules.ICustomSpecificDomainEntity.CheckCustomFieldsFormat<Defect>>(),
            }));
            // The shared chain, with reads limited to the request's project.
            container.RegisterForScope<IBizLogic<Defect>>(() => new BizLogic<Defect>(new IBizRule[]
            {
                container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<Defect>>(),
                container.GetInstance<BizRules.Common.Filter.OrComposite<Defect>>(),
                container.GetInstance<BizRules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Defect>>(),
                container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<Defect>>(),
                container.GetInstance<BizRules.ICustomSpecificDomainEntity.Post.WriteCustomFieldValues<Defect>>()
            }));
        }

        /// <summary>
        /// File attachments are treated as children of another entity: the chosen rules check the
        /// parent and copy the parent link from the request context.
        /// </summary>
        private static void BizLogicForFileAttachment(Container container)
        {
            // Parent access and parent existence come first in the array, ahead of owner-only
            // access and the file name, title, comment and unique-name checks.
            container.RegisterForScope<IDomainValidator<FileAttachment>>(() => new DomainValidator<FileAttachment, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<FileAttachment>[]
            {
                container.GetInstance<ValidationRules.IEntity.CheckParentAccess<FileAttachment>>(),
                container.GetInstance<ValidationRules.IEmbeddedDomainEntity.ParentEntityExists<FileAttachment>>(),
                container.GetInstance<CheckAttachmentForTestStep>(),
                container.GetInstance<ValidationRules.IEntity.CheckOwnerOnlyAccess<FileAttachment>>(),
                container.GetInstance<CheckAttachmentFileName>(),
                container.GetInstance<CheckAttachmentTitle>(),
                container.GetInstance<CheckAttachmentComments>(),
                container.GetInstance<CheckAttachmentFileNameIsUnique>()
          }));

            // The chain starts with a filter on parent entity info. Next come Pre rules that fill
            // the foreign key and entity code from the context, timestamps, the updater and the
            // attachment-specific fields. It ends with Post rules that update the parent, write
            // the audit and send a notification.
            container.RegisterForScope<IBizLogic<FileAttachment>>(() => new BizLogic<FileAttachment>(new IBizRule[]
            {
                container.GetInstance<BizRules.IEmbeddedDomainEntity.Filter.ParentEntityInfoFilter<FileAttachment>>(),
                container.GetInstance<BizRules.IHasFKId.Pre.SetFKIdFromContext<FileAttachment>>(),
                container.GetInstance<BizRules.IEntityCodeSpecificEntity.Pre.SetEntityCodeFromContext<FileAttachment>>(),
                container.GetInstance<BizRules.IHasDateCreated.Pre.SetDateCreated<FileAttachment>>(),
                container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<FileAttachment>>(),
                container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<FileAttachment>>(),
                container.GetInstance<SetAttachmentTypeCode>(),
                container.GetInstance<SetAttachmentSeq>(),
                container.GetInstance<SetAttachmentDefaultTitle>(),
                container.GetInstance<SetAttachmentFileFormatCode>(),
                container.GetInstance<AdjustAttachmentFileName>(),
                container.GetInstance<SetAttachmentProjectAndDept>(),
                container.GetInstance<BizRules.IEmbeddedDomainEntity.Post.UpdateParent<FileAttachment>>(),
                container.GetInstance<BizRules.Common.Post.WriteAudit<FileAttachment>>(),
                container.GetInstance<SendNotificationForAttachment>()
            }));
        }

        /// <summary>
        /// Notes follow the same parent-child pattern as file attachments, with fewer note-specific
        /// rules.
        /// </summary>
        private static void BizLogicForNote(Container container)
        {
            // Only the parent checks, owner-only access and the description check are applied to
            // notes.
            container.RegisterForScope<IDomainValidator<Note>>(() => new DomainValidator<Note, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<Note>[]
            {
                container.GetInstance<ValidationRules.IEntity.CheckParentAccess<Note>>(),
                container.GetInstance<ValidationRules.IEmbeddedDomainEntity.ParentEntityExists<Note>>(),
                container.GetInstance<ValidationRules.IEntity.CheckOwnerOnlyAccess<Note>>(),
                container.GetInstance<CheckNoteDescription>()
            }));

            // Mirrors the attachment chain: parent filter, context-derived foreign key and entity
            // code, timestamps, note type and sequence, then parent update, audit and
            // notification.
            container.RegisterForScope<IBizLogic<Note>>(() => new BizLogic<Note>(new IBizRule[]
            {
                container.GetInstance<BizRules.IEmbeddedDomainEntity.Filter.ParentEntityInfoFilter<Note>>(),
                container.GetInstance<BizRules.IHasFKId.Pre.SetFKIdFromContext<Note>>(),
                container.GetInstance<BizRules.IEntityCodeSpecificEntity.Pre.SetEntityCodeFromContext<Note>>(),
                container.GetInstance<BizRules.IHasDateCreated.Pre.SetDateCreated<Note>>(),
                container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<Note>>(),
                container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<Note>>(),
                container.GetInstance<SetNotesTypeCode>(),
                container.GetInstance<SetNoteSeq>(),
                container.GetInstance<BizRules.IEmbeddedDomainEntity.Post.UpdateParent<Note>>(),
                container.GetInstance<BizRules.Common.Post.WriteAudit<Note>>(),
                container.GetInstance<SendNotificationForNote>()
            }));
        }

        /// <summary>
        /// Requirement uses its own validator but the same five-rule business chain as Defect and
        /// Release.
        /// </summary>
        private static void BizLogicForRequirement(Container container)
        {
            // The sequence is like Defect's, but with grouping and subgrouping checks in place of
            // the defect code lookups.
            container.RegisterForScope<IDomainValidator<Requirement>>(() => new DomainValidator<Requirement, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<Requirement>[]
            {
                container.GetInstance<ValidationRules.IEntity.CheckAccess<Requirement>>(),
                container.GetInstance<CheckFieldsForRequirement>(),
                container.GetInstance<ValidationRules.ICustomSpecificDomainEntity.CheckCustomFields<Requirement>>(),
                container.GetInstance<ValidationRules.IHasStatusCode.AllowApprove<Requirement>>(),
                container.GetInstance<ValidationRules.IHasAssignee.AllowAssign<Requirement>>(),
                container.GetInstance<ValidationRules.IHasStatusCode.AllowClose<Requirement>>(),
                container.GetInstance<CheckStatusCodeForRequirement>(),
                container.GetInstance<ValidationRules.IHasStatusCode.AllowChangeStatusCode<Requirement>>(),
                container.GetInstance<CheckGroupingForRequirement>(),
                container.GetInstance<CheckSubGroupingForRequirement>(),
                container.GetInstance<ValidationRules.IHasFolder.CheckFolderId<Requirement>>(),
                container.GetInstance<ValidationRules.IHasPlanning.CheckActStartAndActFinish<Requirement>>(),
                container.GetInstance<ValidationRules.IHasPlanning.CheckEstStartAndEstFinish<Requirement>>(),
                container.GetInstance<ValidationRules.ICustomSpecificDomainEntity.CheckCustomFieldsFormat<Requirement>>(),
            }));
            // The shared chain, with reads limited to the request's project.
            container.RegisterForScope<IBizLogic<Requirement>>(() => new BizLogic<Requirement>(new IBizRule[]
            {
                container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<Requirement>>(),
                container.GetInstance<BizRules.Common.Filter.OrComposite<Requirement>>(),
                container.GetInstance<BizRules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Requirement>>(),
                container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<Requirement>>(),
                container.GetInstance<BizRules.ICustomSpecificDomainEntity.Post.WriteCustomFieldValues<Requirement>>()
            }));
        }

        /// <summary>
        /// Folders are scoped by both project and entity code. Their chain also covers defaults,
        /// child cleanup, parent id and active-flag synchronization.
        /// </summary>
        private static void BizLogicForFolder(Container container)
        {
            // Only three folder rules are given: access, name and description.
            container.RegisterForScope<IDomainValidator<Folder>>(() => new DomainValidator<Folder, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<Folder>[]
            {
                container.GetInstance<CheckFolderAccess>(),
                container.GetInstance<CheckFolderName>(),
                container.GetInstance<CheckFolderDescription>()
            }));

            // Folder reads are filtered by the current project and entity code, and both values
            // are stamped onto writes from the context. The folder-specific rules come before a
            // Post rule that sends a notification without history.
            container.RegisterForScope<IBizLogic<Folder>>(() => new BizLogic<Folder>(new IBizRule[]
            {
                container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<Folder>>(),
                container.GetInstance<BizRules.IEntityCodeSpecificEntity.Filter.EntityCodeFilter<Folder>>(),
                container.GetInstance<BizRules.IEntityCodeSpecificEntity.Pre.SetEntityCodeFromContext<Folder>>(),
                container.GetInstance<BizRules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Folder>>(),
                container.GetInstance<BizRules.IHasDateCreated.Pre.SetDateCreated<Folder>>(),
                container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<Folder>>(),
                container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<Folder>>(),
                container.GetInstance<BizRules.IHasOwner.Pre.SetOwnerUserId<Folder>>(),
                container.GetInstance<FillFolderDefaultValues>(),
                container.GetInstance<ClearFolderChildEntities>(),
                container.GetInstance<RemoveChildFolders>(),
                container.GetInstance<SetFolderParentId>(),
                container.GetInstance<SynchronizeFolderIsActive>(),
                container.GetInstance<BizRules.Common.Post.SendNotificationNoHistory<Folder>>()
            }));
        }

        /// <summary>
        /// Project reads are limited by one filter; no validation rules are supplied.
        /// </summary>
        private static void BizLogicForProject(Container container)
        {
            // The constructor is called without a rule array, so project validation gets only the
            // request context.
            container.RegisterForScope<IDomainValidator<Project>>(() => new DomainValidator<Project, int>(container.GetInstance<ILorbevelRequestContext>()));

            container.RegisterForScope<IBizLogic<Project>>(() =>
                new BizLogic<Project>(new IBizRule[] { container.GetInstance<ContextAllowedProjectsFilter>() }));
        }

        /// <summary>
        /// Only a validator is registered for Automation here. Its business-logic chain stays
        /// whatever was registered before.
        /// </summary>
        private static void BizLogicForAutomation(Container container)
        {
            // The field, agent and report type checks come before the access and test id checks in
            // this array.
            container.RegisterForScope<IDomainValidator<Automation>>(() => new DomainValidator<Automation, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<Automation>[]
            {
                container.GetInstance<CheckFieldsForAutomation>(),
                container.GetInstance<CheckAgent>(),
                container.GetInstance<CheckReportType>(),
                container.GetInstance<ValidationRules.IEntity.CheckAccess<Automation>>(),
                container.GetInstance<ValidationRules.IHasTestId.CheckTestId<Automation>>()
            }));
        }

        /// <summary>
        /// Test hosts are limited by department and creator rather than by project.
        /// </summary>
        private static void BizLogicForTestHost(Container container)
        {
            // The department and host name checks follow the access, field and custom field
            // checks.
            container.RegisterForScope<IDomainValidator<TestHost>>(() => new DomainValidator<TestHost, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<TestHost>[]
            {
                container.GetInstance<ValidationRules.IEntity.CheckAccess<TestHost>>(),
                container.GetInstance<CheckFieldsForTestHost>(),
                container.GetInstance<ValidationRules.ICustomSpecificDomainEntity.CheckCustomFields<TestHost>>(),
                container.GetInstance<CheckDeptId>(),
                container.GetInstance<CheckHostName>()
            }));

            // Reads are filtered to the current department and to the creator. Writes get creator,
            // dates, updater, assignee and security token set, then custom field values, audit and
            // notification.
            container.RegisterForScope<IBizLogic<TestHost>>(() => new BizLogic<TestHost>(new IBizRule[] {
                container.GetInstance<BizRules.IDeptSpecificDomainEntity.Filter.CurrentDeptFilter<TestHost>>(),
                container.GetInstance<BizRules.IHasCreator.Filter.IsCreatorFilter<TestHost>>(),
                container.GetInstance<BizRules.IHasCreator.Pre.SetCreateUserId<TestHost>>(),
                container.GetInstance<BizRules.IHasDateCreated.Pre.SetDateCreated<TestHost>>(),
                container.GetInstance<BizRules.IHasDateOpened.Pre.SetDateOpened<TestHost>>(),
                container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<TestHost>>(),
                container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<TestHost>>(),
                container.GetInstance<SetHostAssignee>(),
                container.GetInstance<SetSecurityToken>(),
                container.GetInstance<BizRules.ICustomSpecificDomainEntity.Post.WriteCustomFieldValues<TestHost>>(),
                container.GetInstance<BizRules.Common.Post.WriteAudit<TestHost>>(),
                container.GetInstance<SendNotificationForTestHost>()
            }));
        }

        /// <summary>
        /// Test runs are limited by project and creator. After writing, they update test set and
        /// test statistics.
        /// </summary>
        private static void BizLogicForTestRun(Container container)
        {
            // The security and delete-history checks come before the field checks and the checks
            // of the test set, config, release and host references.
            container.RegisterForScope<IDomainValidator<TestRun>>(() => new DomainValidator<TestRun, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<TestRun>[]
            {
                container.GetInstance<CheckSecurityForTestsAndTestSets>(),
                container.GetInstance<CheckAllowDeletingTestRunHistorySecurity>(),
                container.GetInstance<CheckFieldsForTestRun>(),
                container.GetInstance<ValidationRules.IHasTestSetId.CheckTestSetId<TestRun>>(),
                container.GetInstance<ValidationRules.IHasTestConfigId.CheckTestConfigId<TestRun>>(),
                container.GetInstance<ValidationRules.IHasReleaseId.CheckReleaseId<TestRun>>(),
                container.GetInstance<ValidationRules.IHasHostId.CheckHostId<TestRun>>(),
                container.GetInstance<CheckStatusCodeForTestRun>()
            }));

            // The two statistics rules come before the test run audit and the alert rule in the
            // array.
            container.RegisterForScope<IBizLogic<TestRun>>(() => new BizLogic<TestRun>(new IBizRule[]
            {
                container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<TestRun>>(),
                container.GetInstance<BizRules.IHasCreator.Filter.IsCreatorFilter<TestRun>>(),
                container.GetInstance<BizRules.IHasCreator.Pre.SetCreateUserId<TestRun>>(),
                container.GetInstance<UpdateTestSetStats>(),
                container.GetInstance<UpdateTestStats>(),
                container.GetInstance<WriteAuditForTestRun>(),
                container.GetInstance<SendTestRunAlert>()
            }));
        }

        /// <summary>
        /// Test steps are read within the current test id and project. Their chain also deletes
        /// attachments and updates the tokenized flag.
        /// </summary>
        private static void BizLogicForTestStep(Container container)
        {
            // Besides access, the rules check the called test id and guard against recursive calls
            // between tests.
            container.RegisterForScope<IDomainValidator<TestStep>>(() => new DomainValidator<TestStep, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<TestStep>[]
            {
                container.GetInstance<CheckFieldsForTestStep>(),
                container.GetInstance<ValidationRules.IEntity.CheckAccess<TestStep>>(),
                container.GetInstance<CheckCallToTestId>(),
                container.GetInstance<CheckCallToTestRecursion>()
            }));

            // CurrentTestIdFilter is listed first, ahead of the project filter and the stamping
            // rules.
            container.RegisterForScope<IBizLogic<TestStep>>(() => new BizLogic<TestStep>(new IBizRule[]
            {
                container.GetInstance<BizRules.IHasTestId.Filter.CurrentTestIdFilter<TestStep>>(),
                container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<TestStep>>(),
                container.GetInstance<BizRules.IHasDateCreated.Pre.SetDateCreated<TestStep>>(),
                container.GetInstance<BizRules.IHasCreator.Pre.SetCreateUserId<TestStep>>(),
                container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<TestStep>>(),
                container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<TestStep>>(),
                container.GetInstance<DeleteAttachments>(),
                container.GetInstance<UpdateIsTokenized>(),
                container.GetInstance<BizRules.Common.Post.WriteAudit<TestStep>>()
            }));
        }

        /// <summary>
        /// Only a business-logic chain is registered for test run items, with no validator.
        /// </summary>
        private static void BizLogicForTestRunItem(Container container)
        {
            // Items are filtered by project and by the REST-specific current test run id filter,
            // and custom field values are written after that.
            container.RegisterForScope<IBizLogic<TestRunItem>>(() => new BizLogic<TestRunItem>(new IBizRule[]
            {
                container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<TestRunItem>>(),
                container.GetInstance<CurrentTestRunIdFilterForRest>(),
                container.GetInstance<BizRules.ICustomSpecificDomainEntity.Post.WriteCustomFieldValues<TestRunItem>>()
            }));
        }

        /// <summary>
        /// Test run results get one rule, which processes their RTE fields.
        /// </summary>
        private static void BizLogicForTestRunResult(Container container)
        {
            // The chain holds a single rule, so no filtering or stamping applies to TestRunResult
            // here.
            container.RegisterForScope<IBizLogic<TestRunResult>>(() =>
                new BizLogic<TestRunResult>(new IBizRule[] { container.GetInstance<ProcessRteFieldsInTestRunResult>() }));
        }

        private static void BizLogicForRelease(Container container)
        {
            container.RegisterForScope<IDomainValidator<Release>>(() => new DomainValidator<Release, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<Release>[]
            {
                container.GetInstance<CheckReleaseLinkedTestRuns>(),
                container.GetInstance<CheckReleaseAllowDelete>(),
                container.GetInstance<CheckFieldsForRelease>(),
                container.GetInstance<ValidationRules.ICustomSpecificDomainEntity.CheckCustomFields<Release>>(),
                container.GetInstance<ValidationRules.IEntity.CheckAccess<Release>>(),
                container.GetInstance<ValidationRules.IHasFolder.CheckFolderId<Release>>(),
                container.GetInstance<CheckReleaseParent>(),
                container.GetInstance<CheckReleaseNameIsUnique>(),
                container.GetInstance<CheckStatusCodeForRelease>(),
                container.GetInstance<CheckReleaseTypeForUpdateOperation>(),
                container.GetInstance<ValidationRules.ICustomSpecificDomainEntity.CheckCustomFieldsFormat<Release>>(),
                container.GetInstance<ValidationRules.IHasStatusCode.AllowChangeStatusCode<Release>>(),
            }));
        }

        private static void BizLogicForTest(Container container)
        {
            container.RegisterForScope<IDomainValidator<Test>>(() => new DomainValidator<Test, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<Test>[]
            {
                container.GetInstance<CheckFieldsForTest>(),
                container.GetInstance<ValidationRules.ICustomSpecificDomainEntity.CheckCustomFields<Test>>(),
                container.GetInstance<CheckExecutionType>(),
                container.GetInstance<CheckPriority>(),
                container.GetInstance<CheckStatusCode>(),
                container.GetInstance<CheckTestType>(),
                container.GetInstance<ValidationRules.IEntity.CheckAccess<Test>>(),
                container.GetInstance<ValidationRules.IHasAssignee.AllowAssign<Test>>(),
                container.GetInstance<ValidationRules.IHasFolder.CheckFolderId<Test>>(),
                container.GetInstance<ValidationRules.IHasHostId.CheckHostId<Test>>(),
                container.GetInstance<ValidationRules.ICustomSpecificDomainEntity.CheckCustomFieldsFormat<Test>>(),
                container.GetInstance<ValidationRules.IHasStatusCode.AllowChangeStatusCode<Test>>(),
            }));
        }

        /// <summary>
        /// The domain Person type is written out with its full namespace because
        /// ZALNETIA.Common.Domain.Security is not imported. It also fills the generic parameter of
        /// each rule type.
        /// </summary>
        private static void BizLogicForPerson(Container container)
        {
            // The person count limit per department and the duplicate email and duplicate person
            // checks come before the time zone check.
            container.RegisterForScope<IDomainValidator<ZALNETIA.Common.Domain.Security.Person>>(() => new DomainValidator<ZALNETIA.Common.Domain.Security.Person, int>(container.GetInstance<ILorbevelRequestContext>(), new IValidationRule<ZALNETIA.Common.Domain.Security.Person>[]
            {
                container.GetInstance<CheckMaxPersonsCountInDept<ZALNETIA.Common.Domain.Security.Person>>(),
                container.GetInstance<CheckDuplicateEmailForPerson<ZALNETIA.Common.Domain.Security.Person>>(),
                container.GetInstance<CheckForDuplicatePerson<ZALNETIA.Common.Domain.Security.Person>>(),
                container.GetInstance<CheckTimeZoneCodeForPerson<ZALNETIA.Common.Domain.Security.Person>>(),
            }));

            // The primary dept id and the updater are set before AddPersonDepts in the array
            // order.
            container.RegisterForScope<IBizLogic<ZALNETIA.Common.Domain.Security.Person>>(() => new BizLogic<ZALNETIA.Common.Domain.Security.Person>(new IBizRule[]
            {
                container.GetInstance<SetPrimaryDeptId<ZALNETIA.Common.Domain.Security.Person>>(),
                container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<ZALNETIA.Common.Domain.Security.Person>>(),
                container.GetInstance<AddPersonDepts<ZALNETIA.Common.Domain.Security.Person>>()
            }));
        }
    }
}
