/*
 * Serves the UI configuration for several entity types (Defect, Requirement, Release, Test,
 * TestSet, TestConfiguration, TestRun, TestHost, ProjectTask, TestSchedule and list-manager items)
 * through overloaded Get methods, one per request DTO. Each Get hands its request, plus a lambda
 * or method group over that request, to the inherited ExecuteRequest. The lambda or method group
 * calls a shared generic helper for the editor, listing or fast-edit configuration, typed by the
 * entity class. The constructor stores the injected managers and then builds four lookup
 * dictionaries that map entity codes and tab types to the tabs, caption actions, listing actions
 * and tab-building delegates the helpers use.
 */
using Microsoft.VisualBasic;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.UI.Config;
using ralbeRio.Service.Entity.UI.Config.Defect;
using ralbeRio.Service.Entity.UI.Config.FastEdit;
using ralbeRio.Service.Entity.UI.Config.List;
using ralbeRio.Service.Entity.UI.Config.ProjectTask;
using ralbeRio.Service.Entity.UI.Config.Release;
using ralbeRio.Service.Entity.UI.Config.Requirement;
using ralbeRio.Service.Entity.UI.Config.Test;
using ralbeRio.Service.Entity.UI.Config.TestConfiguration;
using ralbeRio.Service.Entity.UI.Config.TestHost;
using ralbeRio.Service.Entity.UI.Config.TestSet;
using ralbeRio.Service.Entity.UI.Config.TestSchedule;
using ralbeRio.Service.Entity.UI.Config.RunHistory;
using System.Collections.Generic;
using ServiceStack;

namespace ralbeRio.Service.UI
{
	public partial class ConfigService : SecureRequestServiceBase
	{
		private readonly IMetadataManager _metadataManager;
		private readonly IDtoMapper _mapper;
		private readonly IPreferenceManager _preferenceManager;
		/// <summary>
		/// Also passed to the base constructor, so this class and its base hold the same request
		/// context instance.
		/// </summary>
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IProjectManager _projectManager;
		private readonly IReleaseManager _releaseManager;
		private readonly IFolderManager _folderManager;
		private readonly IFilterManager _filterManager;
		private readonly ISecurityProvider _securityProvider;
		private readonly IUnicodeHelper _unicodeHelper;
		private readonly IPersonManager _personManager;
		private readonly IComboboxManager _comboboxManager;
		private readonly IDtoCustomFieldsCorrector _dtoCustomFieldsCorrector;
		private readonly IDtoListFieldsCorrector _dtoListFieldsCorrector;
		private readonly ICustomFieldManager _customFieldManager;
		private readonly IDateTokenConverter _dateTokenConverter;
		private readonly IFieldsParamsFactory _fieldsParamsFactory;
		private readonly ITestManager _testManager;
		/// <summary>
		/// Like the request context, the cache is shared with the base class through the base
		/// constructor call.
		/// </summary>
		private readonly IQacServiceCache _qacServiceCache;
		private readonly IServiceHelpers _serviceHelpers;
		private readonly IListManagerEntityManager _listManagerEntityManager;
		/// <summary>
		/// Maps each entity code to the ordered list of editor tab types for that entity; filled by
		/// CreateEntitiesTabsDictionary during construction.
		/// </summary>
		private Dictionary<EntityCode, List<EditorConfigTabTypes>> entitiesTabs;
		/// <summary>
		/// Dispatch table from an editor tab type to the delegate that builds that tab's
		/// configuration, so the tabs listed in entitiesTabs can be turned into content by lookup
		/// rather than a switch.
		/// </summary>
		private Dictionary<EditorConfigTabTypes, GetEditorConfigTabDelegate> methodsForGettingEditorConfigTab;
		/// <summary>
		/// These dictionary fields are not readonly because the Create methods assign them, and C#
		/// allows readonly fields to be assigned only inside the constructor body itself.
		/// </summary>
		private Dictionary<EntityCode, List<CaptionActions>> entitiesCaptionActions;
		/// <summary>
		/// Holds the listing configuration action types allowed per entity code, built once per
		/// service instance in the constructor.
		/// </summary>
		private Dictionary<EntityCode, List<ListingConfigActionTypes>> entitiesListingConfigActionTypes;

		/// <summary>
		/// securityByRequestProvider, notificationSendContext and cachingContext are forwarded to
		/// the base constructor only and are not kept in fields of this class.
		/// </summary>
		public ConfigService(
			ISecurityByRequestProvider securityByRequestProvider,
			IMetadataManager metadataManager,
			IDtoMapper mapper,
			IPreferenceManager preferenceManager,
			ILorbevelRequestContext requestContext,
			IProjectManager projectManager,
			IReleaseManager releaseManager,
			IFolderManager folderManager,
			IFilterManager filterManager,
			IPersonManager personManager,
			IComboboxManager comboboxManager,
			INotificationSendContext notificationSendContext,
			ISecurityProvider securityProvider,
			IUnicodeHelper unicodeHelper,
			IDtoCustomFieldsCorrector dtoCustomFieldsCorrector,
			IDtoListFieldsCorrector dtoListFieldsCorrector,
			ICustomFieldManager customFieldManager,
			IDateTokenConverter dateTokenConverter,
			IFieldsParamsFactory fieldsParamsFactory,
			ITestManager testManager,
			IQacServiceCache qacServiceCache,
			ICachingContext cachingContext,
			IServiceHelpers serviceHelpers,
			IListManagerEntityManager listManagerEntityManager
		)
			: base(
				securityByRequestProvider,
				requestContext,
				notificationSendContext,
				qacServiceCache,
				cachingContext
			)
		{
			// Every injected dependency is stored before any dictionary is built, so a builder
			// that reads one of these fields finds it already set.
			_metadataManager = metadataManager;
			_mapper = mapper;
			_preferenceManager = preferenceManager;
			_requestContext = requestContext;
			_projectManager = projectManager;
			_releaseManager = releaseManager;
			_folderManager = folderManager;
			_filterManager = filterManager;
			_personManager = personManager;
			_comboboxManager = comboboxManager;
			_securityProvider = securityProvider;
			_unicodeHelper = unicodeHelper;
			_dtoCustomFieldsCorrector = dtoCustomFieldsCorrector;
			_dtoListFieldsCorrector = dtoListFieldsCorrector;
			_customFieldManager = customFieldManager;
			_dateTokenConverter = dateTokenConverter;
			_fieldsParamsFactory = fieldsParamsFactory;
			_testManager = testManager;
			_qacServiceCache = qacServiceCache;
			_serviceHelpers = serviceHelpers;
			_listManagerEntityManager = listManagerEntityManager;

			// The four dictionaries are rebuilt for every ConfigService instance; the Get methods
			// below depend on them being filled before any request is handled.
			CreateEntitiesTabsDictionary();
			CreateMethodsForGettingEditorConfigTabDictionary();
			CreateEntitiesCaptionActionsDictionary();
			CreateEntitiesListingConfigActionTypesDictionary();
		}

		#region Service Methods

		#region DefectEditorConfig

		/// <summary>
		/// A null Id reaches the editor helper as -1 through the null-coalescing operator, so the
		/// helper always gets a plain int; for example, a request with ProjectId 5 and no Id calls
		/// GetEditorConfigResponse&lt;Defect&gt;(5, -1).
		/// </summary>
		public EditorConfigResponse Get(DefectEditorConfigGetRequest request) =>
			ExecuteRequest(request, r => GetEditorConfigResponse<Defect>(r.ProjectId, r.Id ?? -1)
		);

		#endregion DefectEditorConfig

		#region DefectListingConfig

		/// <summary>
		/// Unlike the editor and fast-edit calls, the listing helper is passed as a method group,
		/// so it receives the whole request object rather than selected properties.
		/// </summary>
		public ListingConfigResponse Get(DefectConfigGetRequest request) =>
			ExecuteRequest(request, GetListingConfigResponse<Defect>
		);

		#endregion DefectListingConfig

		#region DefectFastEditConfig

		/// <summary>
		/// Fast-edit configuration is chosen only by entity type and project; the request's
		/// ProjectId is the one value passed to the helper.
		/// </summary>
		public FastEditConfigResponse Get(DefectFastEditConfigGetRequest request) =>
			ExecuteRequest(request, r => GetFastEditConfigResponse<Defect>(r.ProjectId)
		);

		#endregion DefectFastEditConfig

		#region RequirementEditorConfig

		/// <summary>
		/// Same pattern as the defect editor: only the generic type argument changes, so adding an
		/// entity here means a request DTO, a Get overload and the matching type argument.
		/// </summary>
		public EditorConfigResponse Get(RequirementEditorConfigGetRequest request) =>
			ExecuteRequest(request, r => GetEditorConfigResponse<Requirement>(r.ProjectId, r.Id ?? -1)

		);

		#endregion RequirementEditorConfig

		#region RequirementListingConfig

		public ListingConfigResponse Get(RequirementConfigGetRequest request) =>
			ExecuteRequest(request, GetListingConfigResponse<Requirement>
		);

		#endregion RequirementListingConfig

		#region RequirementFastEditConfig

		public FastEditConfigResponse Get(RequirementFastEditConfigGetRequest request) =>
			ExecuteRequest(request, r => GetFastEditConfigResponse<Requirement>(r.ProjectId)
		);

		#endregion RequirementFastEditConfig

		#region ReleaseEditorConfig

		/// <summary>
		/// Release editor configuration follows the same Id ?? -1 rule, so behaviour for a missing
		/// Id matches the other editor endpoints.
		/// </summary>
		public EditorConfigResponse Get(ReleaseEditorConfigGetRequest request) =>
			ExecuteRequest(request, r => GetEditorConfigResponse<Release>(r.ProjectId, r.Id ?? -1)

		);

		#endregion ReleaseEditorConfig

		#region ReleaseListingConfig

		public ListingConfigResponse Get(ReleaseConfigGetRequest request) =>
			ExecuteRequest(request, GetListingConfigResponse<Release>
		);

		#endregion ReleaseListingConfig

		#region ReleaseFastEditConfig

		public FastEditConfigResponse Get(ReleaseFastEditConfigGetRequest request) =>
			ExecuteRequest(request, r => GetFastEditConfigResponse<Release>(r.ProjectId)
		);

		#endregion ReleaseFastEditConfig

		#region TestEditorConfig

		/// <summary>
		/// Test editor, listing and fast-edit endpoints mirror the defect ones, differing only in
		/// the request type and the Test type argument.
		/// </summary>
		public EditorConfigResponse Get(TestEditorConfigGetRequest request) =>
			ExecuteRequest(request, r => GetEditorConfigResponse<Test>(r.ProjectId, r.Id ?? -1));

		#endregion TestEditorConfig

		#region TestListingConfig

		public ListingConfigResponse Get(TestConfigGetRequest request) =>
			ExecuteRequest(request, GetListingConfigResponse<Test>
		);

		#endregion TestListingConfig

		#region TestFastEditConfig

		public FastEditConfigResponse Get(TestFastEditConfigGetRequest request) =>
			ExecuteRequest(request, r => GetFastEditConfigResponse<Test>(r.ProjectId)
		);
		#endregion TestFastEditConfig

		#region TestSetEditorConfig

		/// <summary>
		/// TestSet requests go through the same three generic helpers with TestSet as the type
		/// argument.
		/// </summary>
		public EditorConfigResponse Get(TestSetEditorConfigGetRequest request) =>
			ExecuteRequest(
				request,
				r => GetEditorConfigResponse<TestSet>(r.ProjectId, r.Id ?? -1)
			);

		#endregion TestSetEditorConfig

		#region TestSetListingConfig

		public ListingConfigResponse Get(TestSetConfigGetRequest request) =>
			ExecuteRequest(request, GetListingConfigResponse<TestSet>
		);

		#endregion TestSetListingConfig

		#region TestSetFastEditConfig

		public FastEditConfigResponse Get(TestSetFastEditConfigGetRequest request) =>
			ExecuteRequest(
				request,
				r => GetFastEditConfigResponse<TestSet>(r.ProjectId)
		);

		#endregion TestSetFastEditConfig

		#region TestConfigurationEditorConfig

		public EditorConfigResponse Get(TestConfigurationEditorConfigGetRequest request) =>
			ExecuteRequest(
				request,
				r => GetEditorConfigResponse<TestConfiguration>(r.ProjectId, r.Id ?? -1)
			);

		#endregion TestConfigurationEditorConfig

		#region TestConfigurationListingConfig

		/// <summary>
		/// The TestConfiguration listing endpoint also passes the helper as a method group, so the
		/// full request reaches it.
		/// </summary>
		public ListingConfigResponse Get(TestConfigurationConfigGetRequest request) =>
			ExecuteRequest(request, GetListingConfigResponse<TestConfiguration>);

		#endregion TestConfigurationListingConfig

		#region TestConfigurationFastEditConfig

		public FastEditConfigResponse Get(TestConfigurationFastEditConfigGetRequest request) =>
			ExecuteRequest(request,
			r => GetFastEditConfigResponse<TestConfiguration>(r.ProjectId)
		);

		#endregion TestConfigurationFastEditConfig

		#region TestRunListingConfig

		/// <summary>
		/// TestRun gets listing and fast-edit Get overloads in this file, but no editor
		/// configuration overload.
		/// </summary>
		public ListingConfigResponse Get(TestRunConfigGetRequest request) =>
			ExecuteRequest(request, GetListingConfigResponse<TestRun>
		);

		#endregion TestRunListingConfig

		#region TestRunFastEditConfig

		public FastEditConfigResponse Get(TestRunFastEditConfigGetRequest request) =>
			ExecuteRequest(request,
			r => GetFastEditConfigResponse<TestRun>(r.ProjectId)
		);

		#endregion TestRunFastEditConfig

		#region TestHostEditorConfig

		/// <summary>
		/// TestHost editor configuration uses the shared generic editor helper with the same -1
		/// default for a missing Id.
		/// </summary>
		public EditorConfigResponse Get(TestHostEditorConfigGetRequest request) =>
			ExecuteRequest(
				request,
				r => GetEditorConfigResponse<TestHost>(r.ProjectId, r.Id ?? -1)
		);

		#endregion TestHostEditorConfig

		#region TestHostListingConfig

		public ListingConfigResponse Get(TestHostConfigGetRequest request) =>
			ExecuteRequest(request, GetListingConfigResponse<TestHost>
		);

		#endregion TestHostListingConfig

		#region TestHostFastEditConfig

		public FastEditConfigResponse Get(TestHostFastEditConfigGetRequest request) =>
			ExecuteRequest(
				request,
				r => GetFastEditConfigResponse<TestHost>(r.ProjectId)
		);

		#endregion TestHostFastEditConfig

		#region ProjectTaskEditorConfig

		/// <summary>
		/// ProjectTask requests follow the same editor, listing and fast-edit pattern as the other
		/// entity types.
		/// </summary>
		public EditorConfigResponse Get(ProjectTaskEditorConfigGetRequest request) =>
			ExecuteRequest(
				request,
				r => GetEditorConfigResponse<ProjectTask>(r.ProjectId, r.Id ?? -1)
		);

		#endregion ProjectTaskEditorConfig

		#region ProjectTaskListingConfig

		public ListingConfigResponse Get(ProjectTaskConfigGetRequest request) =>
			ExecuteRequest(request, GetListingConfigResponse<ProjectTask>
		);

		#endregion ProjectTaskListingConfig

		#region ProjectTaskFastEditConfig

		public FastEditConfigResponse Get(ProjectTaskFastEditConfigGetRequest request) =>
			ExecuteRequest(
				request,
				r => GetFastEditConfigResponse<ProjectTask>(r.ProjectId)
		);

		#endregion ProjectTaskFastEditConfig

		#region ListEditorConfig

		/// <summary>
		/// Lists use a separate helper because one type serves many list managers: ListManagerId
		/// selects which list's configuration is built, alongside ProjectId and the Id, which again
		/// becomes -1 when absent.
		/// </summary>
		public EditorConfigResponse Get(ListEditorConfigGetRequest request) =>
			ExecuteRequest(
				request,
				r => GetEditorConfigResponseForLists(r.ProjectId, r.ListManagerId, r.Id ?? -1)
		);

		#endregion ListEditorConfig
		#region TestScheduleEditorConfig

		/// <summary>
		/// TestSchedule editor configuration uses the generic helper with TestSchedule as the type
		/// argument.
		/// </summary>
		public EditorConfigResponse Get(TestScheduleEditorConfigGetRequest request) =>
			ExecuteRequest(
				request,
				r => GetEditorConfigResponse<TestSchedule>(r.ProjectId, r.Id ?? -1)
		);

		#endregion TestScheduleEditorConfig

		#region TestScheduleListingConfig

		public ListingConfigResponse Get(TestScheduleConfigGetRequest request) =>
			ExecuteRequest(request, GetListingConfigResponse<TestSchedule>
		);

		#endregion TestScheduleListingConfig

		#region TestScheduleFastEditConfig

		/// <summary>
		/// Fast-edit for TestSchedule, like every fast-edit endpoint here, passes only the
		/// ProjectId from the request.
		/// </summary>
		public FastEditConfigResponse Get(TestScheduleFastEditConfigGetRequest request) =>
			ExecuteRequest(request,
			r => GetFastEditConfigResponse<TestSchedule>(r.ProjectId)
		);

		#endregion TestScheduleFastEditConfig
		#endregion Service Methods
	}
}
