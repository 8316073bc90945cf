/*
 * Fills a Simple Injector container with the application's services: caching, notification-channel
 * settings, the NHibernate data layer, per-entity validators and per-entity business-logic rule
 * pipelines. Apart from the two static persister calls and the few instances created here and
 * handed to RegisterSingleton, the method only records registrations. Validators and
 * business-logic objects are registered as delegates that call GetInstance for each rule when the
 * service is resolved. Every resolution therefore builds a new object from freshly resolved rules.
 * Call the method once, on a new container, before anything is resolved. Simple Injector locks a
 * container after its first resolution and, unless overriding is enabled, rejects a second
 * registration of the same service.
 */
using System;
using ZALNETIA.Caching;
using ZALNETIA.Caching.Configuration;
using ZALNETIA.Caching.Contracts.Caching;
using ZALNETIA.Caching.Enum;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Dto;
using ZALNETIA.Common.StatusTransitionRules;
using ZALNETIA.Common.Utility;
using ZALNETIA.Core.Contracts.DataAccess.Repository;
using ZALNETIA.Core.Contracts.Logging;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Contracts.Manager.Validation.Rules;
using ZALNETIA.Core.Contracts.StructurePlotting;
using ZALNETIA.Core.Manager;
using ZALNETIA.Core.Manager.BizLogic;
using ZALNETIA.Core.Manager.BizLogic.Rules;
using ZALNETIA.Core.Manager.BizLogic.Rules.Automation.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Folder.Pre.BeforeDelete;
using ZALNETIA.Core.Manager.BizLogic.Rules.IAppCodeSpecificEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IAppCodeSpecificEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasAssignee.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateOpened.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasFolder.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasHostId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasStatusCode.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestId.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasTitle.PrePost;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasUpdateUserId.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IIdentifiableEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Filter;
using ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Release.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Release.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.SsoSetting.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.Test.BeforeDelete;
using ZALNETIA.Core.Manager.BizLogic.Rules.Test.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.TestStep.Pre;
using ZALNETIA.Core.Manager.EventManager;
using ZALNETIA.Core.Manager.Validation;
using ZALNETIA.Core.Manager.Validation.Rules.Automation;
using ZALNETIA.Core.Manager.Validation.Rules.EmailAlert;
using ZALNETIA.Core.Manager.Validation.Rules.LinkedItem;
using ZALNETIA.Core.Manager.Validation.Rules.Release;
using ZALNETIA.Core.Manager.Validation.Rules.SsoSetting;
using ZALNETIA.Core.Manager.Validation.Rules.Test;
using ZALNETIA.Core.Manager.Validation.Rules.TestStep;
using ZALNETIA.Core.Models.EntityLinkage;
using ZALNETIA.Core.Models.FileAttachmentStore;
using ZALNETIA.Core.Models.Images;
using ZALNETIA.Core.Utility.StructurePlotting;
using QAC.DataAccess.NH;
using QAC.DataAccess.NH.DaoService;
using QAC.DataAccess.NH.DaoService.ImageLogService;
using QAC.DataAccess.NH.Mapping;
using QAC.DataAccess.NH.Repository;
using QAC.DataAccess.NH.SqlBuilder;
using QAC.Notification.Configuration;
using QAC.Notification.Ecaryton;
using QAC.Notification.FileSystem;
using QAC.Notification.Framework;
using QAC.Notification.Jira;
using QAC.Notification.Latte;
using QAC.Notification.Latte.Services.Abstractions;
using QAC.Notification.Latte.Services.Implementations;
using QAC.Notification.Log;
using QAC.Notification.NewHub;
using QAC.Notification.Slack;
using QAC.Notification.StatusUpdatePopup;
using QAC.Notification.Twilio;
using SimpleInjector;
using BizRules = ZALNETIA.Core.Manager.BizLogic.Rules;
using ValidationRules = ZALNETIA.Core.Manager.Validation.Rules;


namespace Bootstrapper.Common {
	public static partial class Initialize {
		
		#region Public Methods
		
		// Container.Register should be used to register singleton for HttpContext/Web/Service
		public static void Container(Container container) {
			#region CacheFactory
			// The instance overload builds the object here, at registration, and returns that same
			// object on every resolution. Its constructor runs even if nothing ever asks for
			// ICacheConfig.
			container.RegisterSingleton<ICacheConfig>(new AppConfigCacheConfig());
			container.RegisterSingleton<ICachingService>(new CachingService());

			// The two-type Register uses Simple Injector's default transient lifestyle, so each
			// GetInstance yields a new cache object. The full namespace fixes which
			// FileAttachmentCache class is meant.
			container.Register<IFileAttachmentCache, ZALNETIA.Core.Models.FileAttachmentStore.FileAttachmentCache>();

			// Dependencies are passed as delegates, not as resolved values. Calling GetInstance
			// here, during registration, would lock the container against every registration that
			// follows, so each lambda resolves only when CacheFactory invokes it. Because
			// IFileAttachmentCache is transient, each call of its delegate yields a new cache
			// object even though the factory itself is a singleton.
			container.RegisterSingleton<ICacheFactory>(
				new CacheFactory(() => container.GetInstance<ICacheConfig>(),
					() => container.GetInstance<ICachingService>(),
					() => container.GetInstance<IFileAttachmentCache>(),
					() => container.GetInstance<NLog.Logger>()));
			#endregion

			#region Ecaryton Service
			// The config object is created eagerly and shared. The request wrapper and context
			// handler below are transient, so each consumer resolution gets new ones.
			container.RegisterSingleton<IEcarytonServiceConfig>(new EcarytonServiceAppConfig());
			container.Register<IEcarytonHttpRequestWrapper, EcarytonHttpRequestWrapper>();
			container.Register<IEcarytonContextFromRequestHandler, EcarytonContextFromRequestHandler>();
			#endregion

			#region Acceptance Object Initialization (Allows these classes to be used in FOps)
			// These registrations make the acceptance-email and related configuration classes
			// resolvable. The plain Register ones are rebuilt on each resolution. The generic
			// RegisterSingleton ones are created once, on first request, with constructor
			// arguments supplied by the container.
			container.Register<IAcceptanceEmailConfiguration, AcceptanceEmailConfiguration>();
			// Registered as its own concrete type, so consumers must depend on
			// FileSystemEmailConfiguration itself; no interface resolves it.
			container.Register<FileSystemEmailConfiguration, FileSystemEmailConfiguration>();
			container.Register<ISlackAlertConfiguration, SlackAlertConfiguration>();
			// The generic RegisterSingleton defers construction to first resolution, unlike the
			// instance overload used for the cache config, which builds the object immediately.
			container.RegisterSingleton<IStatusUpdateEmailNotificationConfiguration,StatusUpdateEmailNotificationConfiguration>() ;
			container.RegisterSingleton<INewHubAlertConfiguration,NewHubAlertConfiguration>();
			container.RegisterSingleton<ITwilioAlertConfig,TwilioAlertConfig>();
			container.RegisterSingleton<IJiraClientConfiguration,JiraClientConfiguration>();

			
			// The configuration is one shared instance, while the alert processor is transient. A
			// new processor is built per resolution and receives the shared configuration if its
			// constructor asks for it.
			container.RegisterSingleton<ILatteEmailConfiguration, LatteEmailConfiguration>();
			container.Register<ILatteAlertProcessor, LatteAlertProcessor>();
			#endregion

			#region NH Data Layer
			#region Persisters - To support NH 4.1+
			// Persister type names are plain strings, so the compiler cannot check them; a
			// misspelt name still builds.
			const string CollectionPersister = "NHibernate.Persister.Collection.WrapperCollectionPersister";
			// Unlike the container registrations, this NHibernateHelper call takes effect
			// immediately, and it is repeated every time this method runs.
			NHibernateHelper.RegisterPersister(new AppConfigPersisterStore(CollectionPersister));

			// A separate AppConfigPersisterStore is created for the entity persister, so the
			// collection and entity persisters are registered independently of each other.
			const string EntityPersister = "NHibernate.Persister.Entity.WrapperEntityPersister";
			NHibernateHelper.RegisterPersister(new AppConfigPersisterStore(EntityPersister));
			#endregion

			// The mapping strategy is chosen by a type-name string passed to a factory now, at
			// registration. The returned instance becomes the one shared object for
			// IEntitiesMappingStrategy.
			container.RegisterSingleton<IEntitiesMappingStrategy>(EntitiesMappingStrategyFactory.Get("QAC.DataAccess.NH.Mapping.HbmEntitiesMappingStrategy")); 

			// The rest of the data layer is registered as lazily created singletons. Each class is
			// constructed once per container and shared by all callers and threads, so any
			// per-request state kept in their fields would be shared too.
			container.RegisterSingleton<ISessionFactoryProvider, SessionFactoryProvider>();
			// Database settings come from DbConfigProviderFromAwsSecret; changing where connection
			// settings come from means swapping this one registration.
			container.RegisterSingleton<IDbConfigProvider, DbConfigProviderFromAwsSecret>();
			// A throwaway NLogLoggerFactory produces the logger now; only the logger it returns is
			// registered and shared.
			container.RegisterSingleton<IDataLayerLogger>(new NLogLoggerFactory().GetInstance());
			container.RegisterSingleton<ISqlFunctionRegistry, MsSqlFunctionRegistry>();
			container.RegisterSingleton<ISqlExecutor, NHSqlExecutor>();
			container.RegisterSingleton<ISqlResultHandler, NHSqlResultHandler>();
			// IRepository is a singleton, so every consumer that resolves it shares one repository
			// instance.
			container.RegisterSingleton<IRepository, NHRepository>();
			container.RegisterSingleton<ISqlBuilderSanitizer, SqlStringSanitizer>();
			container.RegisterSingleton<ISqlStringComposer, SqlStringComposer>(); 

			container.RegisterSingleton<IImageLogService, ImageLogService>();
			#endregion

			// Note: Generic Registration of Concrete and (Biz/Dao)* Type --> will first inject IValidationLogger First
			#region Validation Manager
			container.RegisterSingleton<IValidationLogger, CrudValidationLogger>();
			// Each validator registration is a delegate, which Simple Injector runs on every
			// resolution to build a new DomainValidator with a new rule array. Rule classes such
			// as CheckAccess<Folder> need no registration of their own, because Simple Injector
			// creates unregistered concrete types on demand. Adding a rule only means adding a
			// GetInstance line to the array. The fully qualified names here and the short names
			// used below refer to the same types through the using directives.
			container.Register<ZALNETIA.Core.Contracts.Manager.Validation.IDomainValidator<Folder>>(() =>
				new ZALNETIA.Core.Manager.Validation.DomainValidator<Folder, int>(
					container.GetInstance<ILorbevelRequestContext>(),
					new IValidationRule<Folder>[] {
						container.GetInstance<ValidationRules.IEntity.CheckAccess<Folder>>()
					}));

			// Release validation has eleven rules. The array keeps the order written here, and
			// that is the order DomainValidator receives them in, so moving a line changes that
			// order.
			container.Register<IDomainValidator<Release>>(() =>
				new DomainValidator<Release, int>(
					container.GetInstance<ILorbevelRequestContext>(),
					new IValidationRule<Release>[] {
						container.GetInstance<CheckReleaseLinkedTestRuns>(),
						container.GetInstance<CheckReleaseAllowDelete>(),
						container.GetInstance<CheckFieldsForRelease>(),
						container.GetInstance<ValidationRules.ICustomSpecificDomainEntity.CheckCustomFields<Release>>(),
						container.GetInstance<ValidationRules.IEntity.CheckAccess<Release>>(),
						container.GetInstance<ValidationRules.IHasFolder.CheckFolderId<Release>>(),
						container.GetInstance<CheckReleaseParent>(),
						container.GetInstance<CheckReleaseNameIsUnique>(),
						container.GetInstance<CheckStatusCodeForRelease>(),
						container.GetInstance<ValidationRules.IHasStatusCode.AllowChangeStatusCode<Release>>(),
						container.GetInstance<CheckReleaseTypeForUpdateOperation>()
					}));

			// Test validation mixes generic rules, closed over Test from the shared rule
			// namespaces, with Test-specific checks for execution type, priority, status code and
			// test type. CheckAccess<Test> is first in the array.
			container.Register<IDomainValidator<Test>>(() =>
				new DomainValidator<Test, int>(
					container.GetInstance<ILorbevelRequestContext>(),
					new IValidationRule<Test>[] {
						container.GetInstance<ValidationRules.IEntity.CheckAccess<Test>>(),
						container.GetInstance<ValidationRules.IHasAssignee.AllowAssign<Test>>(),
						container.GetInstance<CheckFieldsForTest>(),
						container.GetInstance<ValidationRules.ICustomSpecificDomainEntity.CheckCustomFields<Test>>(),
						container.GetInstance<CheckExecutionType>(),
						container.GetInstance<CheckPriority>(),
						container.GetInstance<CheckStatusCode>(),
						container.GetInstance<ValidationRules.IHasStatusCode.AllowChangeStatusCode<Test>>(),
						container.GetInstance<CheckTestType>(),
						container.GetInstance<ValidationRules.IHasFolder.CheckFolderId<Test>>(),
						container.GetInstance<ValidationRules.IHasHostId.CheckHostId<Test>>()
					}));

			// The array holds no CheckAccess<TestStep>. It uses CheckParentTestAccess and
			// CheckTestId instead, the same pair used for Automation and TestVersion, and the two
			// CheckCallTo rules come last.
			container.Register<IDomainValidator<TestStep>>(() =>
				new DomainValidator<TestStep, int>(
					container.GetInstance<ILorbevelRequestContext>(),
					new IValidationRule<TestStep>[] {
						container.GetInstance<CheckFieldsForTestStep>(),
						container.GetInstance<ValidationRules.IHasTestId.CheckParentTestAccess<TestStep>>(),
						container.GetInstance<ValidationRules.IHasTestId.CheckTestId<TestStep>>(),
						container.GetInstance<CheckCallToTestId>(),
						container.GetInstance<CheckCallToTestRecursion>()
					}));

			// Automation gets both CheckParentTestAccess and its own CheckAccess<Automation>,
			// placed apart in the array, plus agent and report-type checks.
			container.Register<IDomainValidator<Automation>>(() =>
				new DomainValidator<Automation, int>(
					container.GetInstance<ILorbevelRequestContext>(),
					new IValidationRule<Automation>[] {
						container.GetInstance<CheckFieldsForAutomation>(),
						container.GetInstance<ValidationRules.IHasTestId.CheckParentTestAccess<Automation>>(),
						container.GetInstance<CheckAgent>(),
						container.GetInstance<CheckReportType>(),
						container.GetInstance<ValidationRules.IEntity.CheckAccess<Automation>>(),
						container.GetInstance<ValidationRules.IHasTestId.CheckTestId<Automation>>()
					}));

			// TestVersion carries only the three generic rules; the array has no
			// TestVersion-specific check.
			container.Register<IDomainValidator<TestVersion>>(() =>
				new DomainValidator<TestVersion, int>(
					container.GetInstance<ILorbevelRequestContext>(),
					new IValidationRule<TestVersion>[] {
						container.GetInstance<ValidationRules.IHasTestId.CheckParentTestAccess<TestVersion>>(),
						container.GetInstance<ValidationRules.IHasTestId.CheckTestId<TestVersion>>(),
						container.GetInstance<ValidationRules.IEntity.CheckAccess<TestVersion>>()
					}));

			// Alert and ListAlert, registered further down, share the generic CheckAlertIsUnique
			// rule, closed over each type separately. Each validator therefore gets its own rule
			// instance.
			container.Register<ZALNETIA.Core.Contracts.Manager.Validation.IDomainValidator<Alert>>(() =>
				new ZALNETIA.Core.Manager.Validation.DomainValidator<Alert, int>(
					container.GetInstance<ILorbevelRequestContext>(),
					new IValidationRule<Alert>[] {
						container.GetInstance<CheckAlertIsUnique<Alert>>()
					}));

			// For LinkedItem, ParentEntityExists<LinkedItem> and LinkedEntityExists come before
			// CheckLinkedItemIsUnique in the array, after the self-link and link-type checks.
			container.Register<ZALNETIA.Core.Contracts.Manager.Validation.IDomainValidator<LinkedItem>>(() =>
				new ZALNETIA.Core.Manager.Validation.DomainValidator<LinkedItem, int>(
					container.GetInstance<ILorbevelRequestContext>(),
					new IValidationRule<LinkedItem>[] {
						container.GetInstance<CheckIfItemIsLinkedToItself>(),
						container.GetInstance<CheckLinkedItemLinkType>(),
						container.GetInstance<ValidationRules.IEmbeddedDomainEntity.ParentEntityExists<LinkedItem>>(),
						container.GetInstance<LinkedEntityExists>(),
						container.GetInstance<CheckLinkedItemIsUnique>()
					}));

			// SsoSetting validation has three SSO-specific checks, for the X509 certificate, the
			// entity id and the single sign-on URL, and no access or department rule.
			container.Register<IDomainValidator<SsoSetting>>(() =>
				new DomainValidator<SsoSetting, int>(
					container.GetInstance<ILorbevelRequestContext>(),
					new IValidationRule<SsoSetting>[] {
						container.GetInstance<CheckX509Certificate>(),
						container.GetInstance<CheckEntityId>(),
						container.GetInstance<CheckSingleSignOnUrl>()
					}));
						
			#endregion

			#region BizLogic Manager
			// BizLogic<T> receives one flat IBizRule array per entity. The array mixes rule kinds
			// that are named Filter, Pre, Post and PrePost by their namespaces. Like the
			// validators, each BizLogic is rebuilt on every resolution, while the logger is one
			// shared instance.
			container.RegisterSingleton<IBizLogicLogger, BizLogicLogger>();
			// Folder's array ends with InvalidateRelatedEntityCache. The trailing comma after it
			// is allowed in C# array initializers and adds no element.
			container.Register<IBizLogic<Folder>>(() =>
				new BizLogic<Folder>(new IBizRule[] {
					container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<Folder>>(),
					container.GetInstance<BizRules.IEntityCodeSpecificEntity.Filter.EntityCodeFilter<Folder>>(),
					container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<Folder>>(),
					container.GetInstance<BizRules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Folder>>(),
					container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<Folder>>(),
					container.GetInstance<BizRules.IHasOwner.Pre.SetOwnerUserId<Folder>>(),
					container.GetInstance<FillFolderDefaultValues>(),
					container.GetInstance<ClearFolderChildEntities>(),
					container.GetInstance<RemoveChildFolders>(),
					container.GetInstance<SynchronizeFolderIsActive>(),
					container.GetInstance<SendNotificationNoHistory<Folder>>(),
					container.GetInstance<UpdateFolderParentName>(),

					container.GetInstance<InvalidateRelatedEntityCache>(),
				}));

			// OrComposite<Release> gets its own delegate registration, which supplies the array of
			// assignee, owner and creator filters it takes. The Release pipeline below then
			// resolves the composite by type.
			container.Register<BizRules.Common.Filter.OrComposite<Release>>(() =>
				new BizRules.Common.Filter.OrComposite<Release>(new IBizFilterRule<Release>[] {
					container.GetInstance<BizRules.IHasAssignee.Filter.IsAssigneeFilter<Release>>(),
					container.GetInstance<BizRules.IHasOwner.Filter.IsOwnerFilter<Release>>(),
					container.GetInstance<BizRules.IHasCreator.Filter.IsCreatorFilter<Release>>()
				}));

			// Release rules run from the project filter and OrComposite filter, through the Set*
			// rules that stamp dates, project, users, id and sequence numbers, to deletion of
			// child releases, notes, attachments and links. Status transition and
			// assignee-by-status follow, then image processing, audit, custom fields, stats and
			// notification, with the alert last. Unregistered concrete rules are transient, so
			// each pipeline gets its own rule objects.
			container.Register<IBizLogic<Release>>(() =>
				new BizLogic<Release>(new IBizRule[] {
					container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<Release>>(), 

					container.GetInstance<BizRules.Common.Filter.OrComposite<Release>>(),

					container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<Release>>(),
					container.GetInstance<BizRules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Release>>(),
					container.GetInstance<BizRules.IHasCreator.Pre.SetCreateUserId<Release>>(),
					container.GetInstance<BizRules.IHasOwner.Pre.SetOwnerUserId<Release>>(),
					container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<Release>>(),
					container.GetInstance<SetReleaseId>(),
					container.GetInstance<SetSeqNumForRelease>(),
					container.GetInstance<SetIsActive>(),
					container.GetInstance<RecalculateSeqNums>(),
					container.GetInstance<RemoveChildReleases>(),
					container.GetInstance<BizRules.IIdentifiableEntity.Pre.DeleteSubEntities<Release, Note>>(),
					container.GetInstance<BizRules.IIdentifiableEntity.Pre.DeleteSubEntities<Release, FileAttachment>>(),
					container.GetInstance<BizRules.LinkedItem.Pre.DeleteLinkedItems<Release>>(),
					container.GetInstance<BizRules.IHasStatusCode.Pre.StatusTemporalTransition<Release>>(),
					container.GetInstance<BizRules.IHasAssignee.Pre.SetAssigneeByStatus<Release>>(),
					container.GetInstance<BizRules.IIdentifiableEntity.Post.ProcessImagesInRteFields<Release>>(),
					container.GetInstance<BizRules.Common.Post.WriteAudit<Release>>(),
					container.GetInstance<BizRules.ICustomSpecificDomainEntity.Post.WriteCustomFieldValues<Release>>(),
					container.GetInstance<UpdateReleaseStats>(),
					container.GetInstance<SendNotificationNoHistory<Release>>(),
					container.GetInstance<BizRules.IHasTitle.PrePost.SendAlert<Release>>()
				}));

			// Like Release, Test puts OrComposite right after the project filter. Test also adds
			// version handling through RemoveTestVersionHistory, CloneEntityAttributes and
			// AddNewTestVersion. After the regular WriteAudit it writes a fast-edit audit and
			// source-id notes.
			container.Register<IBizLogic<Test>>(() =>
				new BizLogic<Test>(new IBizRule[] {
					container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<Test>>(), 
					container.GetInstance<BizRules.Common.Filter.OrComposite<Test>>(),
					container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<Test>>(),
					container.GetInstance<BizRules.IHasCreator.Pre.SetCreateUserId<Test>>(),
					container.GetInstance<BizRules.IHasOwner.Pre.SetOwnerUserId<Test>>(),
					container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<Test>>(),
					container.GetInstance<BizRules.IIdentifiableEntity.Pre.DeleteSubEntities<Test, Note>>(),
					container.GetInstance<BizRules.IIdentifiableEntity.Pre.DeleteSubEntities<Test, FileAttachment>>(),
					container.GetInstance<BizRules.LinkedItem.Pre.DeleteLinkedItems<Test>>(),
					container.GetInstance<BizRules.IProjectSpecificDomainEntity.Pre.SetProjectFromContext<Test>>(),
					container.GetInstance<RemoveTestVersionHistory>(),
					container.GetInstance<RemoveTestSteps>(),
					container.GetInstance<RemoveTestAutomations>(),
					container.GetInstance<BizRules.IHasStatusCode.Pre.StatusTemporalTransition<Test>>(),
					container.GetInstance<BizRules.IHasAssignee.Pre.SetAssigneeByStatus<Test>>(),
					container.GetInstance<BizRules.IIdentifiableEntity.Post.ProcessImagesInRteFields<Test>>(),
					container.GetInstance<BizRules.Test.Post.InvalidateTestSetItemsCache>(),
					container.GetInstance<CloneEntityAttributes<Test>>(),
					container.GetInstance<AddNewTestVersion>(),
					container.GetInstance<BizRules.ICustomSpecificDomainEntity.Post.WriteCustomFieldValues<Test>>(),
					container.GetInstance<BizRules.Common.Post.WriteAudit<Test>>(),

					container.GetInstance<BizRules.Common.Post.WriteFastEditAudit<Test>>(),
					container.GetInstance<BizRules.Common.Post.WriteSourceIdNotes<Test>>(),

					container.GetInstance<SendNotificationNoHistory<Test>>(),
					container.GetInstance<BizRules.IHasTitle.PrePost.SendAlert<Test>>()
				}));

			// TestStep is filtered by current test id first and by project second. It takes its
			// test from context before the creator and update user are set.
			container.Register<IBizLogic<TestStep>>(() =>
				new BizLogic<TestStep>(new IBizRule[] {
					container.GetInstance<BizRules.IHasTestId.Filter.CurrentTestIdFilter<TestStep>>(),
					container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<TestStep>>(),
					container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<TestStep>>(),
					container.GetInstance<BizRules.IHasTestId.Pre.SetTestFromContext<TestStep>>(),
					container.GetInstance<BizRules.IHasCreator.Pre.SetCreateUserId<TestStep>>(),
					container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<TestStep>>(),
					container.GetInstance<SetTestStepSeq>(),
					container.GetInstance<BizRules.TestStep.Pre.DeleteAttachments>(),
					container.GetInstance<ProcessImagesInTestStepFields>(),
					container.GetInstance<BizRules.TestStep.Post.InvalidateTestSetItemsCache>(),
					container.GetInstance<UpdateIsTokenized>(),
					container.GetInstance<BizRules.Common.Post.WriteAudit<TestStep>>()
				}));

			// Automation has no project filter, only the current-test filter. It sets the opened
			// date as well as the updated date, and UpdateAttachments is the final rule.
			container.Register<IBizLogic<Automation>>(() =>
				new BizLogic<Automation>(new IBizRule[] {
					container.GetInstance<BizRules.IHasTestId.Filter.CurrentTestIdFilter<Automation>>(),
					container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<Automation>>(),
					container.GetInstance<BizRules.IHasTestId.Pre.SetTestFromContext<Automation>>(),
					container.GetInstance<BizRules.IHasDateOpened.Pre.SetDateOpened<Automation>>(),
					container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<Automation>>(),
					container.GetInstance<BizRules.IHasCreator.Pre.SetCreateUserId<Automation>>(),
					container.GetInstance<BizRules.Automation.Pre.DeleteAttachments>(),
					container.GetInstance<BizRules.Common.Post.WriteAudit<Automation>>(),
					container.GetInstance<UpdateAttachments>()
				}));
						
			// TestVersion's array holds only the two filters, with no Pre or Post rules.
			container.Register<IBizLogic<TestVersion>>(() =>
				new BizLogic<TestVersion>(new IBizRule[] {
					container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<TestVersion>>(),
					container.GetInstance<BizRules.IHasTestId.Filter.CurrentTestIdFilter<TestVersion>>()
				}));

			// Alert rules stamp app code and department rather than project. The array starts with
			// EmailAlertsFilter and ends with AlertProcessRelatedAlerts.
			container.Register<IBizLogic<Alert>>(() =>
				new BizLogic<Alert>(new IBizRule[] {
					container.GetInstance<BizRules.EmailAlert.Filter.EmailAlertsFilter>(),
					container.GetInstance<BizRules.IAppCodeSpecificEntity.Pre.SetAppCode<Alert>>(),
					container.GetInstance<BizRules.IDeptSpecificDomainEntity.Pre.SetDeptId<Alert>>(),
					container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<Alert>>(),
					container.GetInstance<BizRules.IHasDateCreated.Pre.SetDateCreated<Alert>>(),
					container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<Alert>>(),
					container.GetInstance<BizRules.EmailAlert.Pre.SetAlertFields<Alert>>(),
					container.GetInstance<BizRules.EmailAlert.Post.AlertProcessRelatedAlerts<Alert>>()
				}));
			// This validator for ListAlert sits among the business-logic registrations. It uses
			// the same CheckAlertIsUnique rule as Alert, closed over ListAlert.
			container.Register<IDomainValidator<ListAlert>>(() =>
				new DomainValidator<ListAlert, int>(
					container.GetInstance<ILorbevelRequestContext>(),
					new IValidationRule<ListAlert>[] {
						container.GetInstance<CheckAlertIsUnique<ListAlert>>()
					}));

			// SsoSetting's array has no filter rule. It stamps department, update user and dates,
			// then applies the two SsoSetting-specific Pre rules.
			container.Register<IBizLogic<SsoSetting>>(() =>
				new BizLogic<SsoSetting>(new IBizRule[] {
					container.GetInstance<BizRules.IDeptSpecificDomainEntity.Pre.SetDeptId<SsoSetting>>(),
					container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<SsoSetting>>(),
					container.GetInstance<BizRules.IHasDateCreated.Pre.SetDateCreated<SsoSetting>>(),
					container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<SsoSetting>>(),
					container.GetInstance<BizRules.SsoSetting.Pre.SsoSettingSetCreateUserOnDemand>(),
					container.GetInstance<BizRules.SsoSetting.Pre.SsoSettingGenerateDomain>()
				}));

			// LinkedItem is filtered by project and by parent entity info. After stamping, it
			// sends a notification, updates link parents and writes its own link audit instead of
			// the generic WriteAudit.
			container.Register<IBizLogic<LinkedItem>>(() =>
				new BizLogic<LinkedItem>(new IBizRule[] {
					container.GetInstance<BizRules.IProjectSpecificDomainEntity.Filter.CurrentProjectFilter<LinkedItem>>(),
					container.GetInstance<BizRules.IEmbeddedDomainEntity.Filter.ParentEntityInfoFilter<LinkedItem>>(),
					container.GetInstance<BizRules.IHasDateUpdated.Pre.SetDateUpdated<LinkedItem>>(),
					container.GetInstance<BizRules.IHasUpdateUserId.Pre.SetUpdateUserId<LinkedItem>>(),
					container.GetInstance<SendNotificationNoHistory<LinkedItem>>(),
					container.GetInstance<UpdateLinkParents>(),
					container.GetInstance<WriteAuditForLink>()
				}));
			#endregion

			#region Structure Plotting
			// Structure Ploteting Services
			container.RegisterSingleton<IStructurePlottingServices<ImpactItem, int?>>(
				(() => new StructurePlottingServices(container.GetInstance<IStructurePlottingManager>())));
			#endregion
		}
		
		#endregion
		
	}
}
