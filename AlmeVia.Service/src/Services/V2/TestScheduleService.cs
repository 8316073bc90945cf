/*
 * Exposes test schedules over the request API: filtered and paged listing, lookup by id, deletion,
 * creation and partial update. A schedule's tests and test sets are not held on the schedule
 * entity. They are stored as LinkedItem rows with EntityCode TestSchedule, FKId set to the
 * schedule id, LinkedEntityCode set to Test or TestSet, and LinkedFkId set to the linked item's
 * id, scoped by ProjectId. Post adds these rows only after the schedule is saved, and Patch
 * synchronises them against the requested id lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Contracts;
using AlmeVia.Service.Contracts;
using ZALNETIA.Core.Business;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Business;
using AlmeVia.Service.Entity.TestSchedules;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Entity.Common;

namespace AlmeVia.Service.Services.V2
{
    public class TestScheduleService : SecureRequestServiceBase
    {
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IDtoMapper _mapper;
        private readonly ITestScheduleManager _manager;
        private readonly ILinkedItemManager _linkedItemManager;

        public TestScheduleService(ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IPagingParamsFactory pagingParamsFactory,
            IDtoMapper mapper,
            ITestScheduleManager manager,
            ILinkedItemManager linkedItemManager) : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _pagingParamsFactory = pagingParamsFactory;
            _mapper = mapper;
            _manager = manager;
            _linkedItemManager = linkedItemManager;
        }

        public CollectionResponseBase<ResponseTestScheduleSingle> Get(RequestTestScheduleAllV2 request)
        {
            return ExecuteRequest(request, r =>
            {
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);

                System.Linq.Expressions.Expression<Func<TestSchedule, bool>> testSchedulesPredicate = null;
                if (r.Filter != null)
                {
                    // The filter uses response field names, and the parsed expression is mapped
                    // onto the TestSchedule domain type.
                    var responsePredicate = new ZALNETIA.Core.Business.ExpressionParser(new ZALNETIA.Core.Business.Lexer()).Parse<ResponseTestScheduleSingle>(r.Filter);
                    testSchedulesPredicate = _mapper.MapExpression<ResponseTestScheduleSingle, TestSchedule>(responsePredicate);
                }

                var folders = _manager.GetCollection(testSchedulesPredicate, pagingParams);
                // The count reuses the page predicate, so it reports the total number of matches.
                var count = _manager.Count(testSchedulesPredicate);
                return _mapper.MapToResponse<ResponseTestScheduleSingle, TestSchedule>(folders, pagingParams, count);
            });
        }

        public ResponseTestScheduleSingle Get(RequestTestScheduleByIdV2 request)
        {
            return ExecuteRequest(request, r =>
            {
                var id = r.Id;

                var entity = _manager.Get(id);

                return _mapper.MapToResponse<ResponseTestScheduleSingle, TestSchedule>(entity);
            });
        }

        public void Delete(RequestTestScheduleDeleteV2 request)
        {
            ExecuteRequest(request, r =>
            {
                _manager.Remove(request.Id);
            });
        }

        public ResponseTestScheduleSingle Post(RequestTestSchedulePostV2 request)
        {
            return ExecuteRequest(request, r =>
            {
                var entity = _mapper.MapFromRequest<TestSchedule, RequestTestSchedulePostV2>(r);

                TestSchedule newEntity = _manager.Add(entity);

                // Links are written after Add because they need the new schedule's generated Id.
                AddItemsToRun(EntityCode.Test, r.TestsIdsToRun, newEntity.Id, r.ProjectId);
                AddItemsToRun(EntityCode.TestSet, r.TestSetsIdsToRun, newEntity.Id, r.ProjectId);

                return _mapper.MapToResponse<ResponseTestScheduleSingle, TestSchedule>(newEntity);
            });
        }

        public virtual ResponseTestScheduleSingle Patch(RequestTestSchedulePatch request)
        {
            return ExecuteRequest(request, r =>
            {
                var entity = _manager.Get(r.Id);

                // The request is mapped onto the loaded entity, so fields the mapping does not
                // touch keep their stored values.
                _mapper.MapFromRequest(r, entity);

                TestSchedule updatedEntity = _manager.Update(entity);

                // Tests and test sets are synchronised separately, and a null id array leaves that
                // kind of link unchanged.
                UpdateItemsToRun(EntityCode.Test, r.TestsIdsToRun, updatedEntity.Id, r.ProjectId);

                UpdateItemsToRun(EntityCode.TestSet, r.TestSetsIdsToRun, updatedEntity.Id, r.ProjectId);

                return _mapper.MapToResponse<ResponseTestScheduleSingle, TestSchedule>(updatedEntity);
            });
        }

        /// <summary>
        /// Makes a schedule's links of one kind match linkedFkIds exactly. A null array means no
        /// change, while an empty array removes every existing link of that kind. Example: stored
        /// links {3, 5} with a request of {5, 7} add 7, keep 5 and remove 3. Ids are not filtered
        /// by sign here, unlike in AddItemsToRun.
        /// </summary>
        private void UpdateItemsToRun(EntityCode linkedEntityCode, int[] linkedFkIds, int testScheduleId, int projectId)
        {
            if (linkedFkIds == null)
                return;

            var existingLinkedTests = _linkedItemManager
                .GetCollection(x => x.EntityCode == EntityCode.TestSchedule.ToString() && x.FKId == testScheduleId && x.LinkedEntityCode == linkedEntityCode.ToString() && x.ProjectId == projectId).ToList();

            // Deletions are collected from the snapshot before any adds, so rows added in the loop
            // below are never part of the deletion set.
            var itemsToDelete = existingLinkedTests.Where(x => !linkedFkIds.Contains(x.LinkedFkId)).ToList();

            foreach (var linkedFkId in linkedFkIds)
            {
                // The check runs against the snapshot taken before the loop, so an id repeated in
                // the request and not already stored gets one row per repetition.
                if (!existingLinkedTests.Any(x => x.LinkedFkId == linkedFkId))
                {
                    _linkedItemManager.Add(new LinkedItem
                    {
                        ProjectId = projectId,
                        EntityCode = EntityCode.TestSchedule.ToString(),
                        FKId = testScheduleId,
                        LinkedEntityCode = linkedEntityCode.ToString(),
                        LinkedFkId = linkedFkId
                    });
                }
            }

            if (itemsToDelete.Any())
            {
                // The rows to delete are removed in one call with their LinkedItem ids, and only
                // when there is something to remove.
                _linkedItemManager.Remove(itemsToDelete.Select(x => x.Id));
            }
        }

        /// <summary>
        /// Adds one link row per positive id and skips zero or negative ids. Example: [0, 4, -1]
        /// links only 4. It returns early when the array is null, empty, or has no positive id.
        /// Nothing is compared with existing rows, so repeated ids produce repeated links.
        /// </summary>
        private void AddItemsToRun(EntityCode linkedEntityCode, int[] linkedFkIds, int testScheduleId, int projectId)
        {
            if (linkedFkIds?.Any(x => x > 0) != true)
                return;

            foreach (var linkedFkId in linkedFkIds)
            {
                if (linkedFkId > 0)
                {
                    _linkedItemManager.Add(new LinkedItem
                    {
                        ProjectId = projectId,
                        EntityCode = EntityCode.TestSchedule.ToString(),
                        FKId = testScheduleId,
                        LinkedEntityCode = linkedEntityCode.ToString(),
                        LinkedFkId = linkedFkId
                    });
                }
            }
        }
    }
}
