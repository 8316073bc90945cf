/*
 * Serves test sets over REST on top of the generic CommonRestService base, which does the actual
 * querying and saving. The two Get overrides run the base query first and then add flags for
 * active test runs, using the test run manager and the current user from the request context. The
 * remaining endpoints save per-user settings for the set's tests tab (filters, column and sidebar
 * layouts) and update the set's active runs. Each of these reads user and project from the request
 * context, or project from the request itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.Field.Grid;
using ralbeRio.Service.Entity.UI.TestSet;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.UI

{
	[ServiceStack.ServiceInterface.ClientCanSwapTemplates]
	public class TestSetService : CommonRestService<TestSet,
		ITestSetManager, TestSetResponseSingle,
		TestSetGetByIdRequest, TestSetGetAllRequest, TestSetDeleteRequest,
		TestSetPatchRequest, TestSetPostRequest, TestSetComboElementsForLinkingGetRequest,
		NoSyncItemsTestSetRequest,
		NoComboboxTestSetRequest, TestSetDragAll>
	{
		/// <summary>
		/// The base class also receives these dependencies, but this class keeps its own references
		/// for the members it adds.
		/// </summary>
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IDtoMapper _mapper;
		private readonly IPreferenceManager _preferenceManager;
		private readonly IMetadataManager _metadataManager;
		private readonly ITestRunManager _testRunManager;
		private readonly IFieldsParamsFactory _fieldsParamsFactory;

		public TestSetService(ISecurityByRequestProvider securityByRequestProvider, 
			ILorbevelRequestContext requestContext, 
			INotificationSendContext notificationSendContext,
		ITestSetManager manager, 
			IDtoMapper mapper, 
			IUnicodeHelper unicodeHelper,
			IHtmlConverterHelper htmlConverterHelper, 
			IServiceHelpers serviceHelpers, 
			IPreferenceManager preferenceManager, 
			IPagingParamsFactory pagingParamsFactory,
			ISortingParamsFactory sortingParamsFactory, 
			IFilterManager filterManager, 
			IFolderManager folderManager, 
			IReleaseManager releaseManager,
			IMetadataManager metadataManager, 
			ISyncItemManager syncItemManager, 
			IExpressionParser expressionParser,
			ILinkedItemManager linkedItemManager, 
			IQacServiceCache qacServiceCache,
			ICachingContext cachingContext,
			IFieldsParamsFactory fieldsParamsFactory,
			IIntegrationManager integrationManager,
			ITestRunManager testRunManager)
			: base(securityByRequestProvider, 
				requestContext,
				  notificationSendContext,
				manager, 
				mapper, 
				unicodeHelper, 
				htmlConverterHelper, 
				serviceHelpers, 
				preferenceManager,
				pagingParamsFactory,
				sortingParamsFactory, 
				filterManager, 
				folderManager, 
				releaseManager, 
				metadataManager, 
				syncItemManager, 
				expressionParser, 
				linkedItemManager,
				qacServiceCache,
				cachingContext,
				fieldsParamsFactory,
				integrationManager)
		{
			_requestContext = requestContext;
			_mapper = mapper;
			_preferenceManager = preferenceManager;
			_metadataManager = metadataManager;
			_testRunManager = testRunManager;
			_fieldsParamsFactory = fieldsParamsFactory;
		}

		#region Overrides of CommonRestService<TestSet,TestSetResponseSingle,TestSetGetByIdRequest,TestSetGetAllRequest,TestSetDeleteRequest,TestSetPatchRequest,TestSetPostRequest,TestSetComboElementsForLinkingGetRequest,NoSyncItemsTestSetRequest,NoComboboxTestSetRequest>

		/// <inheritdoc />
		public new object Get(TestSetGetAllRequest request)
		{
			// The base query runs first; only a collection response is enriched, and any other
			// result is returned as it came.
			var base_get = base.Get(request);

			if (base_get is CollectionResponseBase<TestSetResponseSingle> collection)
			{
				var setsIds = collection.Results?.Select(x => x.Id).ToArray();
				// A null or empty page of results skips the run query entirely.
				if (setsIds?.Any() is true)
				{
					// Only the two columns that the flag checks need are loaded for each run.
					var fields = new List<string> {nameof(TestRun.TestSetId), nameof(TestRun.CreateUserId)};
					var fieldsParams = _fieldsParamsFactory.CreateFieldsParams<TestRun>(fields);
					
					// A run counts as active when its status is "Awaiting Run" or "In Progress"
					// and DateFinished is still DateTime.MinValue. A single query covers every set
					// on the page rather than one query per set.
					var runs = _testRunManager.GetCollection(x => setsIds.Contains(x.TestSetId) &&
					                                              (x.StatusCode == "Awaiting Run" || x.StatusCode == "In Progress") &&
					                                              x.DateFinished == DateTime.MinValue, 
						null, null, fieldsParams).ToList();
					
					// When no active runs exist, both flags keep whatever values the base mapping
					// gave them.
					if (runs.Any())
					{
						// Example: active runs for set 5 created by user 1 and set 7 created by
						// user 2, current user 1. Set 5 gets both flags true, set 7 gets only
						// HasActiveTestRuns, and other sets get both false.
						var runsForCurrentUser = runs.FindAll(x => x.CreateUserId == _requestContext.UserId);
						foreach (var setResponse in collection.Results)
						{
							setResponse.HasActiveTestRuns = runs.Any(x => x.TestSetId == setResponse.Id);
							setResponse.HasActiveTestRunsForCurrentUser = runsForCurrentUser.Any(x => x.TestSetId == setResponse.Id);
						}
					}
				}
			}
			return base_get;
		}
		
		public object Post(TestSetDragAll request) 
		{
			return GetAllField(request);
		}

		public new object Get(TestSetGetByIdRequest request)
		{
			var getById = base.Get(request);

			if (getById is TestSetResponseSingle response)
			{
				// Only the current-user flag is handled here, and it is only ever set to true;
				// HasActiveTestRuns is not computed for a single set.
				if (_testRunManager.Count(x => x.TestSetId == response.Id &&
				                               (x.StatusCode == "Awaiting Run" || x.StatusCode == "In Progress") &&
				                               x.DateFinished == DateTime.MinValue && 
				                               x.CreateUserId == _requestContext.UserId) > 0)
				{
					response.HasActiveTestRunsForCurrentUser = true;
				}
			}
			return getById;
		}
		
		public void Post(TestSetTestsFilteringPostRequest request)
		{
			ExecuteRequest(request, r =>
			{
				// Filters are stored under the request's entity code, user and project, so each
				// user keeps separate tests-tab filters per project.
				_preferenceManager.SaveTestSetTestsFilters(new TestSetTestsFilters
				{
					FilterId = r.FilterId,
					FolderId = r.FolderId,
					SearchPhrase = r.SearchPhrase
				}, _requestContext.EntityCode, _requestContext.UserId, _requestContext.ProjId);
			});
		}

		public void Put(TestSetTestsFieldsPutRequest request)
		{
			ExecuteRequest(request, r =>
			{
				// The project comes from the request body, while the user always comes from the
				// request context.
				var projectId = r.ProjectId;
				var userId = _requestContext.UserId;

				// A null or empty field list saves nothing. Names are rewritten in place before
				// being mapped to Metadata with their widths.
				if (r.Fields?.Any() is true)
				{
					ReplaceTestSetTestsFieldsName(r.Fields);
					_metadataManager.SaveTestSetTestsTabFields(r.Fields.Select(x => 
						new Metadata { Name = x.Name, UserColWidth = x.Width }).ToList(), userId, projectId);
				}
			});
		}
		
		public void Put(TestSetTestsSidebarFieldsPutRequest request)
		{
			ExecuteRequest(request, r =>
			{
				var projectId = r.ProjectId;
				var userId = _requestContext.UserId;

				if (r.Fields?.Any() is true)
				{
					// Same rename and save as the tab columns, but stored as sidebar fields.
					ReplaceTestSetTestsFieldsName(r.Fields);
					_metadataManager.SaveTestSetTestsTabSidebarFields(r.Fields.Select(x => 
						new Metadata { Name = x.Name, UserColWidth = x.Width }).ToList(), userId, projectId);
				}
			});
		}

		/// <summary>
		/// Mutates the request's items. "id" is matched case-insensitively while "FolderName" is
		/// matched exactly, and only the first match of each is renamed.
		/// </summary>
		private void ReplaceTestSetTestsFieldsName(List<UpdateFieldItem> fields)
		{
			//id и parent id это встроенные в платформу поля, но необходимые для QAC (для TestSetTestsTab)
			//идентификатор платформы совпадает с именем поля, а мы используем TestId и FolderId, поэтому меняем имена
			var id = fields.FirstOrDefault(x => x.Name.ToLower() == "id");
			if (id != null)
			{
				id.Name = nameof(TestSetItem.TestId);
			}

			var parentId = fields.FirstOrDefault(x => x.Name == "FolderName");
			if (parentId != null)
			{
				parentId.Name = nameof(TestSetItem.FolderId);
			}
		}

		public void Post(TestSetUpdateActiveRunsPostRequest request)
		{
			ExecuteRequest(request, r =>
			{
				// Delegates entirely to the run manager, passing the set id, the request's project
				// and the current user.
				_testRunManager.UpdateRunsByTestSet(r.Id, r.ProjectId, _requestContext.UserId);
			});
		}
		#endregion
	}
}
