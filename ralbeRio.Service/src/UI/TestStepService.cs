/*
 * Serves test step requests: listing, reading, adding, patching and deleting steps, saving
 * per-user field widths, and checking call-to-test recursion, each wrapped in ExecuteRequest from
 * the base class. Data goes from the request through the mapper to the step manager and back
 * through the mapper to a response, with the unicode helper encoding step text before mapping to
 * entities in the batch paths and decoding it in responses. Batch methods set SkipAlertsSending on
 * the shared request context before their loop and clear it just before the last item, so only
 * that final call runs with the flag false. Field widths are read and saved through the preference
 * manager for the current user and project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.UI.TestStep;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Holds no state of its own beyond the injected collaborators, so each call depends only on
    /// its request and the shared request context.
    /// </summary>
    public class TestStepService : SecureRequestServiceBase
    {
        #region Fields and Properties

        /// <summary>
        /// Shared per-request context: batch methods write its SkipAlertsSending flag, and the
        /// width and recursion methods read UserId, ProjId and DeptId from it.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly ITestStepManager _testStepManager;
        private readonly IDtoMapper _mapper;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IUnicodeHelper _unicodeHelper;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly IPreferenceManager _preferenceManager;

        #endregion

        #region Constructors

        public TestStepService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            ITestStepManager testStepManager,
            IDtoMapper mapper,
            IPagingParamsFactory pagingParamsFactory,
            IUnicodeHelper unicodeHelper,
            ISortingParamsFactory sortingParamsFactory,
            IPreferenceManager preferenceManager,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext) :
            base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _testStepManager = testStepManager;
            _mapper = mapper;
            _pagingParamsFactory = pagingParamsFactory;
            _unicodeHelper = unicodeHelper;
            _sortingParamsFactory = sortingParamsFactory;
            _preferenceManager = preferenceManager;
        }

        #endregion

        #region APIs

        #region GET

        /// <summary>
        /// Gets the source using: GET /api/v3/teststeps
        /// Gets the all steps by test's Id
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public CollectionResponseBase<TestStepResponseSingle> Get(TestStepGetAllByTestIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // A test Id of zero returns an empty collection without querying the manager.
                if (r.Id == 0)
                {
                    return new CollectionResponseBase<TestStepResponseSingle>();
                }

                // Count below runs over the same condition without paging, so the metadata total
                // covers every step of the test while results hold only one page.
                var pagingParams = _pagingParamsFactory.CreatePagingParam(request.Offset, request.Limit);
                // Sorted by Seq, the same ordering the batch Post uses for its response.
                var sortingParams = _sortingParamsFactory.CreateSortingParams<TestStep>(i => i.Seq, true);
                Expression<Func<TestStep, bool>> condition = d => d.TestId == r.Id;
                var set = _testStepManager.GetCollection(condition, pagingParams, sortingParams);
                int count = _testStepManager.Count(condition);
                var response = _mapper.MapToResponse<TestStepResponseSingle, TestStep>(set, pagingParams, count);
                // Null checks cover a mapper that returns no response or no results; each returned
                // item is decoded in place.
                if (response?.Results != null)
                {
                    foreach (var testStepResponseSingle in response.Results)
                    {
                        _unicodeHelper.Decode(testStepResponseSingle);
                    }
                }
                return response;
            });
        }

        #endregion

        #region POST

        /// <summary>
        /// Posts to the source using: POST /api/v3/teststeps.
        /// Posts the steps.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public TestStepResponseSingle Post(TestStepPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var target = _mapper.MapFromRequest<TestStep, TestStepPostRequest>(r);

                var testStep = _testStepManager.Add(target);
                var result = _mapper.MapToResponse<TestStepResponseSingle, TestStep>(testStep);
                _unicodeHelper.Decode(result);
                return result;
            });
        }

        /// <summary>
        /// Posts the ordered steps collection to the steps container using specified id: POST /api/v3/teststeps/container.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public CollectionResponseBase<TestStepResponseSingle> Post(TestStepPostCollectionRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // Items are inserted in Seq order regardless of request order; for example items
                // with Seq 3, 1, 2 are added as 1, 2, 3.
                var stepsForAdd = r.Items.OrderBy(x => x.Seq).ToList();
                bool hasError = false;
                var sbErrors = new StringBuilder();
                // Raised before the loop; if Items is empty the loop never runs and the flag stays
                // true for the rest of the request.
                _requestContext.SkipAlertsSending = true;
                foreach (var testStep in stepsForAdd)
                {
                    // Last() is recomputed each pass and compared with the current item; with
                    // three steps the flag is true for the first two adds and false for the third.
                    if (testStep == stepsForAdd.Last())
                    {
                        _requestContext.SkipAlertsSending = false;
                    }
                    // Encoding changes the request item itself before it is mapped to the entity.
                    _unicodeHelper.Encode(testStep);
                    var target = _mapper.Map<TestStepForAdd, TestStep>(testStep);
                    // TestId always comes from the request's Id, replacing whatever the mapper
                    // set.
                    target.TestId = r.Id;
                    try
                    {
                        _testStepManager.Add(target);
                    }
                    catch (Exception ex)
                    {
                        // ArgumentExceptions are collected and the loop goes on to the next step;
                        // any other exception leaves the loop and skips the remaining steps.
                        if (ex is ArgumentException)
                        {
                            hasError = true;
                            sbErrors.AppendLine(ex.Message);
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                if (hasError)
                {
                    // All collected messages are thrown together, one per line; steps that were
                    // added before the failure are not removed here.
                    throw new ArgumentException(sbErrors.ToString());
                }

                Expression<Func<TestStep, bool>> condition = d => d.TestId == r.Id;
                var sortingParams = _sortingParamsFactory.CreateSortingParams<TestStep>(i => i.Seq, true);
                // Re-reads every step of the test without paging, so the response includes steps
                // that existed before this request as well as the new ones.
                var set = _testStepManager.GetCollection(condition, null, sortingParams);
                // Count and total are both the size of the full set, since no paging was applied.
                var response = _mapper.MapToResponse<TestStepResponseSingle, TestStep>(set, null, set.Count());
                if (response?.Results != null)
                {
                    foreach (var testStepResponseSingle in response.Results)
                    {
                        _unicodeHelper.Decode(testStepResponseSingle);
                    }
                }
                return response;
            });
        }

        #endregion

        #region GET by Id

        /// <summary>
        /// Gets the source using: GET /api/v3/teststeps/{id:int}
        /// Gets the test step.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public TestStepResponseSingle Get(TestStepGetByIdByTestIdRequest request)
        {
            return ExecuteRequest(request, rq =>
            {
                // The step is loaded by StepId alone, then mapped and decoded like the other
                // single-step responses.
                var testStep = _testStepManager.Get(rq.StepId);
                var result = _mapper.MapToResponse<TestStepResponseSingle, TestStep>(testStep);
                _unicodeHelper.Decode(result);
                return result;
            });
        }
        #endregion

        #region DELETE

        /// <summary>
        /// Deletes from the source using: DELETE /api/v3/teststeps/{id:int}.
        /// Deletes the step by id.
        /// </summary>
        /// <param name="request">The request.</param>
        public void Delete(TestStepDeleteRequest request)
        {
            // The manager removes the step by its id; nothing is returned.
            ExecuteRequest(request, r => _testStepManager.Remove(r.StepId));
        }

        /// <summary>
        /// Deletes the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        public void Post(TestStepDeleteArrayRequest request)
        {
            ExecuteRequest(request, r =>
                {
                    // Ids are compared by value, so if the last id also appears earlier, for
                    // example [5, 7, 5], the flag is already cleared at the first 5.
                    _requestContext.SkipAlertsSending = true;
                    foreach (int id in r.Ids)
                    {
                        if (id == r.Ids.Last())
                        {
                            _requestContext.SkipAlertsSending = false;
                        }

                        _testStepManager.Remove(id);
                    }
                });
        }

        #endregion

        #region PATCH

        /// <summary>
        /// Patches the source using: PATCH /api/v3/teststeps/{id:int}.
        /// Patches the step.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public TestStepResponseSingle Patch(TestStepPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The stored step is passed to the mapper as the target, so the patch is applied
                // onto the existing entity before it is updated.
                var source = _testStepManager.Get(r.StepId);

                var updated = _mapper.MapFromRequest<TestStep, TestStepPatchRequest>(r, source);
                var testStep = _testStepManager.Update(updated);
                var result = _mapper.MapToResponse<TestStepResponseSingle, TestStep>(testStep);
                _unicodeHelper.Decode(result);
                return result;
            });
        }

        /// <summary>
        /// Patches the source using: PATCH /api/v3/teststeps/container/{id:int}
        /// Patches the steps.
        /// </summary>
        /// <param name="request">The request.</param>
        public void Patch(TestStepPatchArrayRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // A null or empty list returns before the flag is touched.
                if (r.Items == null || !r.Items.Any())
                {
                    return;
                }
                var stepIds = r.Items.Select(x=>x.Id);
                // Only steps that belong to test r.Id and whose ids are in the request are loaded;
                // items naming steps of other tests find no source and are skipped.
                var steps = _testStepManager.GetCollection(x => x.TestId == r.Id && stepIds.Contains(x.Id)).ToList();
                if (!steps.Any())
                {
                    return;
                }
                // Same flag pattern as the batch add, but set only after at least one matching
                // step was found.
                _requestContext.SkipAlertsSending = true;
                foreach (var patchStep in r.Items)
                {
                    var source = steps.FirstOrDefault(x => x.Id == patchStep.Id);

                    if (source != null)
                    {
                        // The flag is cleared only when the last item has a matching stored step;
                        // if it does not, the flag stays true after the loop.
                        if (patchStep == r.Items.Last())
                        {
                            _requestContext.SkipAlertsSending = false;
                        }

                        // The patch item is encoded, mapped onto the loaded entity in place, and
                        // that entity is sent to Update.
                        _unicodeHelper.Encode(patchStep);
                        _mapper.MapFromRequest(patchStep, source);
                        _testStepManager.Update(source);
                    }
                }
            });
        }


        /// <summary>
        /// Patches the source using: PATCH /api/v3/teststeps/fields/widths
        /// Changes the width parameter of the fields for the current user.
        /// </summary>
        /// <param name="request">The request.</param>
        public void Patch(TestStepPatchWidthsRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // A null or empty field list saves nothing.
                if (r.Fields?.Any() == true)
                {
                    var widths = _preferenceManager.GetTestStepsFieldsWidth(_requestContext.UserId,
                        _requestContext.ProjId);
                    foreach (var item in r.Fields)
                    {
                        // Field names match ignoring case under the current culture, so "Action"
                        // and "action" update the same entry.
                        var source = widths.FirstOrDefault(x =>
                            string.Equals(x.FieldName, item.Name, StringComparison.CurrentCultureIgnoreCase));
                        if (source == null)
                        {
                            // Unknown fields are added with a width of at least 1; a requested
                            // width of 0 or less is stored as 1.
                            widths.Add(new TestStepFieldWidth
                            {
                                FieldName = item.Name,
                                Width = item.Width > 0 ? item.Width : 1
                            });
                        }
                        else
                        {
                            // Existing fields keep their stored width when the request gives 0 or
                            // less; for example stored 120 with request -5 stays 120, while
                            // request 200 becomes 200.
                            source.Width = item.Width > 0 ? item.Width : source.Width;
                        }
                    }

                    // The whole list is saved, including entries the request did not mention.
                    _preferenceManager.SaveTestStepsFieldsWidth(widths, _requestContext.UserId, _requestContext.ProjId);
                }
            });
        }

        #endregion
        /// <summary>
        /// Checks each item's CallToTestId against test r.Id up to a configured depth and returns
        /// one result per item, keyed by Seq; an ArgumentException from the manager marks that item
        /// as recursive with its message, while any other exception ends the whole request.
        /// </summary>
        public CollectionResponseBase<TestStepCheckRecursionResponse> Post(TestStepCheckRecursionRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var results = new List<TestStepCheckRecursionResponse>();
                // The depth limit is read for the current user and department, unlike widths which
                // are keyed by project.
                var maxDepth = _preferenceManager.GetCallToTestMaxDepth(_requestContext.UserId, _requestContext.DeptId);
                foreach (var step in r.Items)
                {
                    try
                    {
                        _testStepManager.CheckCallToTestRecursion(step.CallToTestId, r.Id, maxDepth);
                        results.Add(new TestStepCheckRecursionResponse() { Seq = step.Seq, HasRecursion = false });
                    }
                    catch (ArgumentException ex)
                    {
                        results.Add(new TestStepCheckRecursionResponse() { Seq = step.Seq, HasRecursion = true, ErrorMessage = ex.Message });
                    }
                }

                // Count and Total both equal the number of items checked, since no paging applies.
                return new CollectionResponseBase<TestStepCheckRecursionResponse>
                {
                    Results = results.ToArray(),
                    Metadata = new CollectionResponseMetadata
                    {
                        ResultSet = new ResultSetMetadata
                        {
                            Count = results.Count,
                            Total = results.Count
                        }
                    }
                };
            });
        }
        #endregion
    }
}
