/*
 * Handles the steps of an exploratory test through the request endpoints for listing, reading,
 * creating, updating, bulk updating and deleting them. Each endpoint runs its work inside the base
 * class's ExecuteRequest and hands storage to the step manager. The mapper converts between
 * request, entity and response objects. Text is run through the unicode helper in two directions:
 * responses are decoded before they are returned, and bulk-patch items are encoded before they are
 * mapped onto stored entities.
 */
namespace ralbeRio.Service.ExploratoryTestings
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Business;
    using ZALNETIA.Core.Contracts.Caching;
    using ZALNETIA.Core.Contracts.Manager;
    using ralbeRio.Service.Contracts;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.ExploratoryTesting.TestStep;

    public class ExploratoryTestStepService : SecureRequestServiceBase
    {
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly ISortingParamsFactory _sortingParamsFactory;

        private readonly IExploratoryTestStepManager _exploratoryTestStepManager;

        private readonly IDtoMapper _mapper;
        private readonly IUnicodeHelper _unicodeHelper;

        public ExploratoryTestStepService(ISecurityByRequestProvider securityByRequestProvider,
                                          ILorbevelRequestContext requestContext,
                                          INotificationSendContext notificationSendContext,
                                          IPagingParamsFactory pagingParamsFactory,
                                          ISortingParamsFactory sortingParamsFactory,
                                          IExploratoryTestStepManager exploratoryTestStepManager,
                                          IDtoMapper mapper,
                                          IUnicodeHelper unicodeHelper,
                                          IQacServiceCache qacServiceCache,
                                          ICachingContext cachingContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _pagingParamsFactory = pagingParamsFactory;
            _sortingParamsFactory = sortingParamsFactory;
            _exploratoryTestStepManager = exploratoryTestStepManager;
            _mapper = mapper;
            _unicodeHelper = unicodeHelper;
        }

        /// <summary>
        /// Returns one page of the steps that belong to the test whose id is in the request,
        /// ordered by Seq.
        /// </summary>
        public CollectionResponseBase<ExploratoryTestStepResponseSingle> Get(ExploratoryTestStepGetAllByTestIdRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                var pagingParams = _pagingParamsFactory.CreatePagingParam(request.Offset, request.Limit);
                var sortingParams = _sortingParamsFactory.CreateSortingParams<ExploratoryTestStep>(x => x.Seq, true);
                // The same filter drives both the page query and the count. That way totalCount
                // covers every step of the test and not just this page: with 25 steps and Limit
                // 10, the page holds 10 results and the total is 25.
                Expression<Func<ExploratoryTestStep, bool>> filter = x => x.TestId == r.Id;
                var entities = _exploratoryTestStepManager.GetCollection(filter, pagingParams, sortingParams);
                var totalCount = _exploratoryTestStepManager.Count(filter);

                var response = _mapper.MapToResponse<ExploratoryTestStepResponseSingle, ExploratoryTestStep>(entities, pagingParams, totalCount);

                // The mapper's result or its Results list may be null, for example when nothing
                // matched, so decoding is skipped and the response is returned as is.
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

        public ExploratoryTestStepResponseSingle Get(ExploratoryTestStepGetByIdByTestIdRequest request)
        {
            return ExecuteRequest(request, rq => // no need to verify for test existence - we are getting by stepId and not testId
            {
                var result = _exploratoryTestStepManager.Get(rq.StepId);
                var retValue = _mapper.MapToResponse<ExploratoryTestStepResponseSingle, ExploratoryTestStep>(result);
                _unicodeHelper.Decode(retValue);
                return retValue;
            });
        }

        public ExploratoryTestStepResponseSingle Post(ExploratoryTestStepPostRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The new entity is built only from the request fields. The entity returned by Add
                // is mapped back, so the response reflects whatever the manager set while storing
                // it.
                var entity = _mapper.MapFromRequest<ExploratoryTestStep, ExploratoryTestStepPostRequest>(r);
                var createdEntity = _exploratoryTestStepManager.Add(entity);
                var response = _mapper.MapToResponse<ExploratoryTestStepResponseSingle, ExploratoryTestStep>(createdEntity);
                _unicodeHelper.Decode(response);
                return response;
            });
        }

        public ExploratoryTestStepResponseSingle Patch(ExploratoryTestStepPatchRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                // The stored step is loaded first and the request is mapped onto that instance
                // rather than onto a new entity, so Update receives the existing record carrying
                // the request's changes.
                var stepFromDb = _exploratoryTestStepManager.Get(r.StepId);
                var entity = _mapper.MapFromRequest<ExploratoryTestStep, ExploratoryTestStepPatchRequest>(r, stepFromDb);
                var updatedEntity = _exploratoryTestStepManager.Update(entity);
                var response = _mapper.MapToResponse<ExploratoryTestStepResponseSingle, ExploratoryTestStep>(updatedEntity);
                _unicodeHelper.Decode(response);
                return response;
            });
        }

        public void Delete(ExploratoryTestStepDeleteRequest request)
        {
            // Nothing is returned. The step is removed by its id alone, without reference to the
            // test.
            ExecuteRequest(request, r => { _exploratoryTestStepManager.Remove(r.StepId); });
        }

        /// <summary>
        /// Applies many step patches in one call and saves them with a single Update.
        /// </summary>
        public void Patch(ExploratoryTestStepPatchArrayRequest request)
        {
            ExecuteRequest(request, r =>
            {
                // A null or empty item list means there is nothing to patch, so the method ends
                // before querying storage.
                if (r.Items == null)
                {
                    return;
                }

                if (!r.Items.Any(x => true))
                {
                    return;
                }

                var stepIds = r.Items.Select(x => x.Id);

                // One query fetches every stored step whose id appears in the request. stepIds is
                // a deferred sequence that is read inside this filter expression.
                IEnumerable<ExploratoryTestStep> entitiesToUpdate =
                    _exploratoryTestStepManager.GetCollection(x => stepIds.Contains(x.Id));
                // If none of the requested ids exist, the method returns without calling Update.
                if (!entitiesToUpdate.Any(x => true))
                {
                    return;
                }

                foreach (var patchStep in r.Items)
                {
                    // Items with no matching stored step are skipped. For example, if the request
                    // sends ids 3 and 7 and only 3 exists, only step 3 is changed and saved.
                    var entityFromDb = entitiesToUpdate.FirstOrDefault(x => x.Id == patchStep.Id);
                    if (entityFromDb != null)
                    {
                        // The item is encoded before mapping, which is the reverse of the Decode
                        // applied to responses.
                        _unicodeHelper.Encode(patchStep);

                        _mapper.MapFromRequest(patchStep, entityFromDb);
                    }
                }

                // Updates for all matched entities are passed in one call after every item has
                // been mapped.
                _exploratoryTestStepManager.Update(entitiesToUpdate);
            });
        }
    }
}
