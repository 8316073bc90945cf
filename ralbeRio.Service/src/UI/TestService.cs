/*
 * Serves REST endpoints for tests on top of a generic base service that supplies the standard
 * query, mapping and request plumbing. The get-all and get-by-id handlers run the base query
 * first, then add active-run flags using the test manager's resume lookup, matching each run's
 * owner against the caller in the request context. Other endpoints save and read step and call
 * filter preferences per user and project, list tests for a new test set by combining several
 * filter expressions, and list entities linked to a test with a requirement view-access flag. The
 * filter-settings and listing handlers wrap their work in the base ExecuteRequest.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Common;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.EntityLinkedToTest;
using ralbeRio.Service.Entity.UI.Test;
using ralbeRio.Service.Entity.UI.TestSetItem;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.ServiceModel;
using System;
using System.Linq;

namespace ralbeRio.Service.UI
{
    [ClientCanSwapTemplates]
    public class TestService : CommonRestService<Test, ITestManager, TestResponseSingle, TestGetByIdRequest, TestGetAllRequest, TestDeleteRequest, TestPatchRequest, TestPostRequest, TestComboElementsForLinkingGetRequest, NoSyncItemsTestRequest, TestComboboxGetRequest, TestDragAll>
    {
        /// <summary>
        /// Handlers below use these directly; the linked-entity manager and security provider are
        /// held only here and are not passed to the base constructor.
        /// </summary>
        private readonly ITestManager _testManager;
        private readonly IServiceHelpers _serviceHelpers;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IEntityLinkedToTestManager _entityLinkedToTestManager;
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly ISecurityProvider _securityProvider;

        public TestService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext,
             ITestManager manager, IDtoMapper mapper, IUnicodeHelper unicodeHelper, IHtmlConverterHelper htmlConverterHelper, IServiceHelpers serviceHelpers,
             IPreferenceManager preferenceManager, IPagingParamsFactory pagingParamsFactory, ISortingParamsFactory sortingParamsFactory, IFilterManager filterManager, IFolderManager folderManager,
             IReleaseManager releaseManager, IMetadataManager metadataManager, ISyncItemManager syncItemManager, IExpressionParser expressionParser, ILinkedItemManager linkedItemManager,
             IQacServiceCache qacServiceCache, ICachingContext cachingContext, IFieldsParamsFactory fieldsParamsFactory,
             IEntityLinkedToTestManager entityLinkedToTestManager, IIntegrationManager integrationManager, ISecurityProvider securityProvider)
            : base(securityByRequestProvider, requestContext,notificationSendContext, manager, mapper, unicodeHelper, htmlConverterHelper, serviceHelpers, preferenceManager, pagingParamsFactory,
                   sortingParamsFactory, filterManager, folderManager, releaseManager, metadataManager, syncItemManager,
                   expressionParser, linkedItemManager, qacServiceCache, cachingContext, fieldsParamsFactory, integrationManager)
        {
            _testManager = manager;
            _serviceHelpers = serviceHelpers;
            _preferenceManager = preferenceManager;
            _entityLinkedToTestManager = entityLinkedToTestManager;
            _requestContext = requestContext;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
            _securityProvider = securityProvider;
        }
        /// <summary>
        /// Passes the request unchanged to the base GetAllField and returns its result.
        /// </summary>
        public object Post(TestDragAll request)
        {
            return GetAllField(request);
        }

        /// <summary>
        /// Hides the base get-all handler: it runs that handler, then makes one resume lookup
        /// covering every id on the returned page.
        /// </summary>
        public new object Get(TestGetAllRequest request)
        {
            var response = base.Get(request);
            // Any other response shape, such as an error result, is returned untouched.
            if (!(response is CollectionResponseBase<TestResponseSingle> iSingleTestRunResponsePaging))
                return response;

            // Null results give null ids and an empty page gives no ids; in both cases no lookup
            // is made and the flags keep their mapped values.
            var testIds = iSingleTestRunResponsePaging.Results?.Select(x => x.Id).ToArray();
            if (testIds != null && testIds.Any())
            {
                var testsForResume = _testManager.GetTestsForResume(testIds).ToList();
                if (testsForResume.Any())
                {
                    // Example: the page holds tests 5 and 7, and the resume rows are test 5 run by
                    // users 1 and 2. For caller 2, test 5 gets both flags true and test 7 gets
                    // both false.
                    var testForResumeForCurrentUser = testsForResume.FindAll(x => x.RunByUserId == _requestContext.UserId);

                    foreach (var testResponse in iSingleTestRunResponsePaging.Results)
                    {
                        // Each row scans both lists, so the cost grows with page size times the
                        // number of resume rows.
                        testResponse.HasActiveTestRuns = testsForResume.Any(x => x.TestId == testResponse.Id);
                        testResponse.HasActiveTestRunsForCurrentUser = testForResumeForCurrentUser.Any(x => x.TestId == testResponse.Id);
                    }
                }
            }

            return iSingleTestRunResponsePaging;
        }

        /// <summary>
        /// Hides the base get-by-id handler and sets only the current-user flag; HasActiveTestRuns
        /// is not assigned here.
        /// </summary>
        public new object Get(TestGetByIdRequest request)
        {
            var response = base.Get(request);
            if (!(response is TestResponseSingle testResponseSingle))
                return response;

            var testForResume = _testManager.GetTestsForResume(new[] { testResponseSingle.Id });
            // The match compares only RunByUserId with the caller, not TestId, so it counts any
            // row the lookup returns for this single id.
            testResponseSingle.HasActiveTestRunsForCurrentUser = testForResume.Any(x => x.RunByUserId == _requestContext.UserId);

            return testResponseSingle;
        }

        /// <summary>
        /// Saves folder, filter and test ids under the request context's entity code, user and
        /// project.
        /// </summary>
        public void Post(TestStepsFilterSettingsPostRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                _preferenceManager.SaveTestStepsFilters(new TestStepsFilters() { FolderId = r.FolderId, FilterId = r.FilterId, TestId = r.TestId }, _requestContext.EntityCode, _requestContext.UserId, _requestContext.ProjId);
            });
        }

        /// <summary>
        /// Same payload as above, stored through SaveCallTestFilters instead.
        /// </summary>
        public void Post(CallTestFilterSettingsPostRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                _preferenceManager.SaveCallTestFilters(new TestStepsFilters() { FolderId = r.FolderId, FilterId = r.FilterId, TestId = r.TestId }, _requestContext.EntityCode, _requestContext.UserId, _requestContext.ProjId);
            });
        }

        public CallTestFilterSettingsResponse Get(CallTestFilterSettingsGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                // Reads with the fixed EntityCode.Test, while the save above keys by the request
                // context's entity code.
                var call_test_filters = _preferenceManager.GetCallTestFilters(EntityCode.Test, _requestContext.UserId, _requestContext.ProjId);
                var dict = _serviceHelpers.ConvertTestStepsFiltersToDictionary(call_test_filters);
                return new CallTestFilterSettingsResponse() { SavedFilters = dict };
            });
        }

        /// <summary>
        /// Lists tests for a new test set, mapped to test set item responses and numbered by
        /// position.
        /// </summary>
        public CollectionResponseBase<TestSetItemResponseSingle> Get(TestForNewTestSetGetRequest request)
        {
            return ExecuteRequest(request, (r) =>
            {
                var projectId = _requestContext.ProjId;
                var deptId = _requestContext.DeptId;
                var userId = _requestContext.UserId;

                // SaveSettings is passed through, so the helper receives the request's choice
                // about persisting sorting for this user and project.
                var sorting = _serviceHelpers.GetSortingParams<TestResponseSingle, Test>(r, r.SaveSettings, EntityCode.Test, projectId, userId);

                var paging = _serviceHelpers.GetPagingParams(request, null, null, null);

                // ShowInactive is compared to true, so a null value counts as false.
                var showInactive = r.ShowInactive == true;
                // Combines six conditions: field filters, saved filter id, folder, release, search
                // text and grouping.
                var where = AND(_serviceHelpers.GetFilterExpression<TestResponseSingle, Test>(r),
                    _serviceHelpers.GetFilterIdExpression<Test>(r, EntityCode.Test, projectId, deptId, userId, r.SaveSettings),
                    _serviceHelpers.GetFolderIdExpression<Test>(r, EntityCode.Test, userId, projectId, r.SaveSettings, showInactive, true),
                    _serviceHelpers.GetReleaseExpression<Test>(r, EntityCode.Test, projectId, deptId, userId, r.SaveSettings),
                    _serviceHelpers.GetSearchExpression<Test>(r, EntityCode.Test, projectId, r.SaveSettings),
                    _serviceHelpers.GetGroupingExpression<TestResponseSingle, Test>(r, projectId));

                if (!showInactive)
                {
                    where = where.And(x => x.IsActive);
                }

                // Unless the show-inactive flag is true, inactive rows are removed after the query
                // as well. The count passed to the mapper is the filtered list length, not a total
                // across pages.
                var res = _testManager.GetCollection(where, paging, sorting).ToList();
                res.RemoveAll(x => !showInactive && !x.IsActive);
                // Null paging is passed, together with the count of the filtered list.
                var response = _mapper.MapToResponse<TestSetItemResponseSingle, Test>(res, null, res.Count);
                if (response?.Results != null)
                {
                    // Seq is 1-based within this response only: three results get 1, 2 and 3 on
                    // every page.
                    int num = 1;
                    foreach (var test in response.Results)
                    {
                        // Each row is decoded before it is numbered and returned.
                        _unicodeHelper.Decode(test);
                        test.Seq = num;
                        num++;
                    }
                }
                return response;
            });
        }

        /// <summary>
        /// Lists entities linked to one test within the current project.
        /// </summary>
        public CollectionResponseBase<EntityLinkedToTestResponseSingle> Get(EntityLinkedToTestGetAllByTestIdRequest request)
        {
            return ExecuteRequest(request, (r) => {
                // An id of 0 returns an empty collection without querying.
                if (r.Id == 0)
                {
                    return new CollectionResponseBase<EntityLinkedToTestResponseSingle>();
                }
                var projectId = _requestContext.ProjId;

                var paging = _serviceHelpers.GetPagingParams(request, null, null, null);

                // Rows are limited to the caller's project and the requested test id.
                var entityTests = _entityLinkedToTestManager.GetCollection(x => x.ProjectId == projectId && x.TestId == r.Id, paging).ToArray();

                var response = _mapper.MapToResponse<EntityLinkedToTestResponseSingle, EntityLinkedToTest>(entityTests, paging, entityTests.Length);
                 
                if (response?.Results != null)
                {
                    // Requirement view access is checked once before the loop, not per row.
                    var hasAccessToRequirement = _securityProvider.HasAccess(EntityCode.Requirement, AccessType.View);
                    foreach (var entityLink in response.Results)
                    {
                        // The entity name is compared case-insensitively with the enum name; links
                        // to other entity types keep their mapped HasAccess value.
                        if (string.Compare(entityLink.Entity, EntityCode.Requirement.ToString(), true) == 0)
                        {
                            entityLink.HasAccess = hasAccessToRequirement;
                        }
                        // Decoding runs on every link, whatever its entity type.
                        _unicodeHelper.Decode(entityLink);
                    }
                }
                return response;
            });    
        }
    }
}
