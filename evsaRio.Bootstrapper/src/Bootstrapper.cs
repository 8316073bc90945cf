/*
 * Wires the SimpleInjector container for the connector process. Init runs the shared initializers
 * from the root Bootstrapper.Common namespace and adds a security helper. InitConnector then
 * registers the connector services, and InitCaching swaps in an in-memory cache. Last, Init
 * resolves ILogManager and hands it to ServiceStack's static LogManager. Services are registered
 * with three calls (RegisterSingleton, RegisterForScope and plain Register), and SetLifestyle sets
 * the async scoped lifestyle that ScopeSupportProvider's scopes also use.
 */
using SimpleInjector;
using SimpleInjector.Lifestyles;

using ServiceStack.Logging;
using ServiceStack.CacheAccess.Providers;
using ServiceStack.CacheAccess;

using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Manager;
using ZALNETIA.Core.Manager.BizLogic;
using ZALNETIA.Core.Manager.BizLogic.Rules;
using ZALNETIA.Core.Manager.BizLogic.Rules.Defect.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.Requirement.Post;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateUpdated.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateOpened.Pre;
using ZALNETIA.Core.Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post;
using ZALNETIA.Core.Manager.Helpers;
using ZALNETIA.Core.Manager.Validation;

using Bootstrapper.Common;

using evsaRio.Common;
using evsaRio.Contracts;
using evsaRio.Contracts.Queue;
using evsaRio.WebHooks;
using evsaRio.Queue;
using evsaRio.Mapping;
using evsaRio.Jira.Contracts;
using evsaRio.Jira;
using evsaRio.Jira.Mapping.JiraServer;
using welnoVo.Authorization.Contracts;
using welnoVo.Authorization;
using evsaRio.DataProviderAdapters;
using evsaRio.Contracts.DataProviderAdapters;
using evsaRio.Contracts.JiraWorkflow;
using evsaRio.Jira.JiraCloud;
using evsaRio.Contracts.InitialSynchronization;
using evsaRio.InitialSynchronization;
using evsaRio.Contracts.FieldConverters;
using evsaRio.Contracts.FieldsSynchronization;
using evsaRio.FieldConverters;
using evsaRio.Notifications;
using evsaRio.FieldsSynchronization;
using evsaRio.SettingsChange;
using evsaRio.Utils;
using evsaRio.OneToMany;
using evsaRio.Contracts.OneToMany;
using zenteRix.Client.Contracts;
using zenteRix.Client;
using ZALNETIA.Common.Constants;

namespace evsaRio.Bootstrapper
{
	/// <summary>
	/// Holds no state; every method works only on the container passed in.
	/// </summary>
	public static class Bootstrapper
	{
		/// <summary>
		/// Order matters only where a later call replaces an earlier registration or resolves
		/// something. SimpleInjector builds dependencies lazily, so a service may be registered
		/// after the services that consume it. Every registration must come before the final
		/// GetInstance call, because SimpleInjector locks the container on its first resolution and
		/// rejects later registrations.
		/// </summary>
		public static void Init(Container container)
		{
			// SimpleInjector can inject the Container itself without a registration, which is how
			// ScopeSupportProvider receives it.
			container.RegisterSingleton<IScopeSupportProvider, ScopeSupportProvider>();
			container.RegisterSingleton<IDynamicManagerFactory, DynamicManagerFactory>();

			container.RegisterForScope<IFileProvider, FileProvider>();

			// The global:: prefix is needed because, inside namespace evsaRio.Bootstrapper, the
			// bare name Bootstrapper would bind to this namespace and class instead of the root
			// Bootstrapper.Common namespace.
			global::Bootstrapper.Common.Initialize.Config(container);
			global::Bootstrapper.Common.Initialize.Common(container);
			global::Bootstrapper.Common.Initialize.Business(container);

			global::Bootstrapper.Common.Initialize.Repositories(container);

			container.RegisterForScope<IContextSecurityHelper, DummySecurityHelper>();

			global::Bootstrapper.Common.Initialize.Managers(container);

			InitConnector(container);

			// Must stay after every registration, since resolving locks the container. This yields
			// the NewConnectorLogManager singleton set up in InitConnector, so ServiceStack's
			// static logging and injected ILogManager consumers share one instance.
			LogManager.LogFactory = new LoggerFactoryAdapter(container.GetInstance<ILogManager>());
		}

		private static void InitConnector(Container container)
		{
			// Overriding is switched on only around these two registrations so they can replace
			// earlier ones for the same services without SimpleInjector throwing. Switching it off
			// again makes any later duplicate registration fail as usual.
			container.Options.AllowOverridingRegistrations = true;
			container.RegisterSingleton<IConnectLogManager, NewConnectorLogManager>();
			// The delegate returns the IConnectLogManager singleton, so ILogManager and
			// IConnectLogManager resolve to the same NewConnectorLogManager object rather than two
			// separate ones.
			container.RegisterSingleton<ILogManager>(() => container.GetInstance<IConnectLogManager>());
			container.Options.AllowOverridingRegistrations = false;

			container.RegisterSingleton<IUnhandledExceptionHandler, UnhandledExceptionHandler>();

			container.RegisterSingleton<INotificationClient, NotificationClient>();
			
			container.RegisterSingleton<IWebHookHost, evsaRio.WebHooks.WebHooksHost>();
			container.RegisterSingleton<IWebHookHandler, WebHookHandler>();
			container.RegisterForScope<ZALNETIA.Core.Contracts.Manager.IApiKeyManager, ZALNETIA.Core.Manager.ApiKeyManager>();

			container.RegisterForScope<ISecurityByRequestProvider, ApiSecurityProvider>();
			container.RegisterSingleton<IProcessingInfoHolder, ProcessingInfoDbHolder>();
			container.RegisterSingleton<IConnectorMapper, ConnectorMapper>();
			container.RegisterForScope<IQueueListenersController, QueueListenersController>();

			container.RegisterSingleton<evsaRio.Jira.Contracts.IJiraDataProviderFactory, evsaRio.Jira.JiraDataProviderFactory>();
			container.RegisterSingleton<evsaRio.Jira.Contracts.IJiraCloudAddOnProviderFactory, evsaRio.Jira.JiraCloud.JiraCloudAddOnProviderFactory>();
			container.RegisterSingleton<evsaRio.Jira.Contracts.IConnectionInfoDataProviderFactory, evsaRio.Jira.ConnectionInfoDataProviderFactory>();
			container.RegisterSingleton<evsaRio.Jira.Contracts.IJiraMapper, evsaRio.Jira.Mapping.JiraServer.JiraMapper>();
			container.RegisterSingleton<evsaRio.Contracts.DataProviderAdapters.IQACDataProviderAdapter, QACDataProviderAdapter>();
			container.RegisterSingleton<evsaRio.Contracts.IDbQueueManagerSingleton, DbQueueManagerSingleton>();
			container.RegisterSingleton<evsaRio.Contracts.JiraWorkflow.IJiraWorkflowProvider, evsaRio.Jira.JiraCloud.JiraWorkflowProvider>();
			container.RegisterSingleton<evsaRio.Contracts.InitialSynchronization.IResynchronizer, evsaRio.InitialSynchronization.Resynchronizer>();
			container.RegisterSingleton<welnoVo.Authorization.Contracts.IJiraJWTAuthentificator, welnoVo.Authorization.JWTAuthentificator>();
            
			//converters
			container.RegisterSingleton<IStringFieldConverter, StringFieldConverter>();
			// A singleton here may depend only on other singletons, because SimpleInjector reports
			// a lifestyle mismatch when a longer-lived service captures a scoped one. Moving a
			// converter from the scoped group below into this group therefore works only if all
			// its dependencies are singletons.
			container.RegisterSingleton<INumericFieldConverter, NumericFieldConverter>();
			container.RegisterSingleton<IDateTimeFieldConverter, DateTimeFieldConverter>();
			container.RegisterSingleton<IDateTimeOffsetFieldConverter, DateTimeOffsetFieldConverter>();
			container.RegisterSingleton<ILookupFieldConverter, LookupFieldConverter>();
			container.RegisterSingleton<IStringArrayFieldConverter, StringArrayFieldConverter>();
			container.RegisterSingleton<ILookupArrayFieldConverter, LookupArrayFieldConverter>();
			container.RegisterSingleton<IUnknownFieldConverter, UnknownFieldConverter>();
			// IUserInfoFieldConverter is served by the user-mapping variant, so every consumer of
			// that interface gets the mapping behaviour.
			container.RegisterForScope<IUserInfoFieldConverter, UserInfoWithUserMappingFieldConverter>();
			container.RegisterForScope<IRichTextFieldConverter, RichTextFieldConverter>();
			container.RegisterForScope<IJiraLookupInfoProvider, JiraLookupInfoProvider>();
			container.RegisterForScope<IAutoCompleteSingleLevelLookupFieldConverterCore, AutoCompleteSingleLevelLookupFieldConverterCore>();
			container.RegisterForScope<IAutoCompleteSingleLevelLookupFieldConverter, AutoCompleteSingleLevelLookupFieldConverter>();
			container.RegisterForScope<IAutoComplete2LevelLookupFieldConverterCore, AutoComplete2LevelLookupFieldConverterCore>();
			container.RegisterForScope<IAutoComplete2LevelLookupFieldConverter, AutoComplete2LevelLookupFieldConverter>();
			container.RegisterForScope<IAutoCompleteLookupArrayFieldConverter, AutoCompleteLookupArrayFieldConverter>();
			container.RegisterForScope<ICheckBoxFieldConverter, CheckBoxFieldConverter>();
			container.RegisterForScope<IEpicKeyFieldConverter, EpicKeyFieldConverter>();


			container.RegisterForScope<IJiraDataProviderAdapter, JiraDataProviderAdapter>();
			// Registered only for these four entity types; other type arguments of
			// IQACEntityDataProvider get no registration in this method.
			container.RegisterForScope<IQACEntityDataProvider<Defect>, QACEntityDataProvider<Defect>>();
			container.RegisterForScope<IQACEntityDataProvider<Requirement>, QACEntityDataProvider<Requirement>>();
			container.RegisterForScope<IQACEntityDataProvider<Note>, QACEntityDataProvider<Note>>();
			container.RegisterForScope<IQACEntityDataProvider<FileAttachment>, QACEntityDataProvider<FileAttachment>>();
			container.RegisterForScope<INotificationListener, NotificationsListener>();
			container.RegisterForScope<INotificationHandler, NotificationHandler>();
			container.RegisterForScope<IEntityProcessingInfoHelper, EntityProcessingInfoHelper>();
			// Defect and Requirement are the only entity types given initial synchronizers, field
			// loaders and resynchronizers here. Supporting another entity type means adding its
			// closed registration to each of these groups.
			container.RegisterForScope<IQacInitialConnectSynchronizer<Defect>, QACInitialConnectSynchronizer<Defect>>();
			container.RegisterForScope<IQacInitialConnectSynchronizer<Requirement>, QACInitialConnectSynchronizer<Requirement>>();
			container.RegisterForScope<IJiraInitialConnectSynchronizer, JiraInitialConnectSynchronizer>();
			container.RegisterForScope<IQACInitialConnectSynchronizerAdapter, QACInitialConnectSynchronizerAdapter>();
			container.RegisterForScope<IJiraInitialConnectSynchronizerAdapter, JiraInitialConnectSynchronizerAdapter>();
			container.RegisterForScope<IUntypedGetManager<int>, UntypedGetManager<int>>();
			container.RegisterForScope<IEntityHistoryHelper, EntityHistoryHelper>();
			container.RegisterForScope<IChangedFieldsProcessor, ChangedFieldsProcessor>();
			container.RegisterForScope<IFieldConverterFactory, FieldConverterFactory>();
			container.RegisterForScope<IConnectorSettingsProvider, ConnectorSettingsProvider>();
			container.RegisterForScope<IDbChecker, DbChecker>();
			container.RegisterForScope<IQACAttachmentsSynchronizer, QACAttachmentsSynchronizer>();
			container.RegisterForScope<IAttachmentSynchronizer, AttachmentSynchronizer>();
			container.RegisterForScope<ISettingsChangeHelper, evsaRio.SettingsChange.SettingsChangeHelper>();
			container.RegisterForScope<IQACFieldsDataLoader<Defect>, QACFieldsDataLoader<Defect>>();
			container.RegisterForScope<IQACFieldsDataLoader<Requirement>, QACFieldsDataLoader<Requirement>>();
			container.RegisterForScope<IJiraFieldsDataLoader, JiraFieldsDataLoader>();
			container.RegisterForScope<IFieldsSynchronizer, FieldsSynchronizer>();
			container.RegisterForScope<IPushNewSettingsToJiraHelper, evsaRio.SettingsChange.PushNewSettingsToJiraHelper>();
			container.RegisterForScope<IFieldMappingChangesHelper, evsaRio.SettingsChange.FieldMappingChangesHelper>();
			container.RegisterForScope<IConnectLogger, ConnectLogger>();
			container.RegisterForScope<INotificationPerConnectProcessor, PerConnectProcessor>();
			container.RegisterForScope<IJiraConnectResynchronizer, JiraConnectResynchronizer>();
			container.RegisterForScope<IQACConnectResynchronnizer<Defect>, QACConnectResynchronizer<Defect>>();
			container.RegisterForScope<IQACConnectResynchronnizer<Requirement>, QACConnectResynchronizer<Requirement>>();
			container.RegisterForScope<IBulkSyncStateHelper, BulkSyncStateHelper>();
			container.RegisterForScope<IConnectsOneToManyStatusSetter, ConnectsOneToManyStatusSetter>();
			container.RegisterForScope<IOneToManyResolver, OneToManyResolver>();
			container.RegisterForScope<IMoveOperationHandler, MoveOperationHandler>();
			container.RegisterForScope<IEventNotificationSender, EventNotificationSender>();

			// Plain Register uses the container's default lifestyle, which in SimpleInjector is
			// transient unless changed, so each resolve builds a new provider.
			container.Register<IJiraPluginDataProvider, evsaRio.Jira.JiraDataProvider>();
			container.Register<IJiraRestDataProvider, evsaRio.Jira.JiraCloud.JiraRestDataProvider>();
			container.Register<IJiraCloudAddOnProvider, evsaRio.Jira.JiraCloud.JiraCloudAddOnProvider>();
			
			InitCaching(container);
		}

		private static void InitCaching(Container container)
		{
			container.Options.AllowOverridingRegistrations = true;
			// Replaces any earlier ICacheClient registration with one process-wide ServiceStack
			// MemoryCacheClient. Cached values therefore live in this process's memory and are
			// shared across all scopes, but not with other processes.
			container.RegisterSingleton<ICacheClient, MemoryCacheClient>();

			container.Options.AllowOverridingRegistrations = false;
		}

		/// <summary>
		/// Replaces the Defect and Requirement validator and business-logic registrations with
		/// factory delegates. Each delegate runs when its service is resolved. It builds a
		/// DomainValidator from the current ILorbevelRequestContext, or a BizLogic whose rules are
		/// freshly resolved from the container.
		/// </summary>
		private static void OverrideBizLogic(Container container)
		{
			// Same override window as in InitConnector; it is closed again after the last
			// replacement.
			container.Options.AllowOverridingRegistrations = true
				;
			container.RegisterForScope<IDomainValidator<Defect>>(() => new DomainValidator<Defect, int>(
					container.GetInstance<ILorbevelRequestContext>()
				)
			);

			// The array fixes the order in which rules are handed to BizLogic: the creation,
			// update and opened date rules, then the Defect notification rule, then custom field
			// values. Reordering it changes that sequence.
			container.RegisterForScope<IBizLogic<Defect>>(() =>
				new BizLogic<Defect>(new IBizRule[]
				{
					container.GetInstance<SetDateCreated<Defect>>(),
					container.GetInstance<SetDateUpdated<Defect>>(),
					container.GetInstance<SetDateOpened<Defect>>(),
					container.GetInstance<SendNotificationForDefect>(),
					container.GetInstance<WriteCustomFieldValues<Defect>>(),
				})
			);

			container.RegisterForScope<IDomainValidator<Requirement>>(() => new DomainValidator<Requirement, int>(
					container.GetInstance<ILorbevelRequestContext>()
				)
			);

			// Same rule order as the Defect list, except that the notification rule is the
			// Requirement one.
			container.RegisterForScope<IBizLogic<Requirement>>(() =>
				new BizLogic<Requirement>(new IBizRule[]
				{
					container.GetInstance<SetDateCreated<Requirement>>(),
					container.GetInstance<SetDateUpdated<Requirement>>(),
					container.GetInstance<SetDateOpened<Requirement>>(),
					container.GetInstance<SendNotificationForRequirement>(),
					container.GetInstance<WriteCustomFieldValues<Requirement>>(),
				})
			);

			container.Options.AllowOverridingRegistrations = false;
		}

		/// <summary>
		/// Sets AsyncScopedLifestyle as the default scoped lifestyle, matching
		/// AsyncScopedLifestyle.BeginScope in ScopeSupportProvider.GetScope. SimpleInjector needs a
		/// default scoped lifestyle before any Lifestyle.Scoped registration, and Init does not set
		/// one.
		/// </summary>
		public static void SetLifestyle(Container container)
		{
			container.Options.DefaultScopedLifestyle = new AsyncScopedLifestyle();
		}
	}
}
