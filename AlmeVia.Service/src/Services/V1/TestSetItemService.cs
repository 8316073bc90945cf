/*
 * Exposes handlers for test set items at two levels. At collection level it does a filtered paged
 * read, a bulk add, a replace, a positional patch and a delete of everything. At single-item level
 * each item is addressed by its sequence number. Each handler passes its body as a lambda to
 * ExecuteRequest from SecureRequestServiceBase; inside, requests are mapped to TestSetItem
 * entities by IDtoMapper, persisted through ITestSetItemManager and mapped back to response types.
 * The sequence-number handlers share GetTestSetItemBySeq for lookup and not-found reporting, while
 * the bulk add and replace share MapItems for validation and stamping of the owning ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Business;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using AlmeVia.Service.Contracts;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.TestSetItems;

namespace AlmeVia.Service.Services.V1
{
    public class TestSetItemService : SecureRequestServiceBase
    {
        /// <summary>
        /// Builds paging parameters from a request's Offset and Limit; used only by the filtered
        /// collection Get.
        /// </summary>
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IDtoMapper _mapper;
        private readonly ITestSetItemManager _testSetItemManager;

        public TestSetItemService(ISecurityByRequestProvider securityByRequestProvider, IPagingParamsFactory pagingParamsFactory,
            IDtoMapper mapper, ITestSetItemManager testSetItemManager, ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext)
            : base(securityByRequestProvider, requestContext, notificationSendContext)
        {
            _pagingParamsFactory = pagingParamsFactory;
            _mapper = mapper;
            _testSetItemManager = testSetItemManager;
        }

        #region GET

        public CollectionResponseBase<ResponseTestSetItemSingle> Get(RequestTestSetItemAll request)
        {
            return ExecuteRequest(request, r =>
            {
                // The same pagingParams object goes to both the manager query and the response
                // mapping, so the response describes the page actually fetched.
                var pagingParams = _pagingParamsFactory.CreatePagingParam(r.Offset, r.Limit);

                // Stays null when no filter is given; the manager then receives null for both the
                // page query and the count.
                Expression<Func<TestSetItem, bool>> mappedfilterExpression = null;
                if (r.Filter != null)
                {
                    // The filter text is parsed against the response shape, so clients filter on
                    // response property names; MapExpression then rewrites it onto TestSetItem so
                    // the manager can apply it.
                    var parser = new ExpressionParser(new Lexer());
                    var filterExpression = parser.Parse<ResponseTestSetItemSingle>(r.Filter);
                    mappedfilterExpression = _mapper.MapExpression<ResponseTestSetItemSingle, TestSetItem>(filterExpression);
                }

                var testSetItems = _testSetItemManager.GetCollection(mappedfilterExpression, pagingParams);
                // Counted with the same filter but without paging, so totalCount is the number of
                // all matches, not the page size. Example: 45 matches with Limit 20 gives 20 items
                // and a total of 45.
                var totalCount = _testSetItemManager.Count(mappedfilterExpression);

                return _mapper.MapToResponse<ResponseTestSetItemSingle, TestSetItem>(testSetItems, pagingParams, totalCount);
            });
        }

        #endregion

        #region POST

        public CollectionResponseBase<ResponseTestSetItemSingle> Post(RequestTestSetItemPost request)
        {
            return ExecuteRequest(request, r =>
            {
                var testSetItems = MapItems(r.Items, r.Id, r.ProjectId);

                var testSetItemsAdded = _testSetItemManager.AddCollection(testSetItems);

                // No paging applies here, so null is passed and the total equals the number of
                // items the manager returned as added.
                return _mapper.MapToResponse<ResponseTestSetItemSingle, TestSetItem>(testSetItemsAdded, null, testSetItemsAdded.Count());
            });
        }

        #endregion

        #region PUT

        public CollectionResponseBase<ResponseTestSetItemSingle> Put(RequestTestSetItemPut request)
        {
            return ExecuteRequest(request, r =>
            {
                var testSetItems = MapItems(r.Items, r.Id, r.ProjectId);
                // Ids are taken from every item the manager returns for a null filter; Remove runs
                // before AddCollection so the request's items replace those items rather than
                // joining them.
                var allTestSetItems = _testSetItemManager.GetCollection(null).Select(x => x.Id);

                _testSetItemManager.Remove(allTestSetItems);

                var testSetItemsAdded = _testSetItemManager.AddCollection(testSetItems);

                return _mapper.MapToResponse<ResponseTestSetItemSingle, TestSetItem>(testSetItemsAdded, null, testSetItemsAdded.Count());
            });
        }

        #endregion

        #region PATCH

        public void Patch(RequestTestSetItemPatch request)
        {
            ExecuteRequest(request, r =>
            {
                // An empty list is rejected; clearing all items goes through Delete instead.
                if (r.Items.Any() == false)
                {
                    throw new Exception("No test set items are specified. If you want to delete all the items, use the Delete method.");
                }

                var testSetItems = _testSetItemManager.GetCollection(null).ToList();

                // Items are matched by position, not by id, so the request must carry exactly one
                // entry per stored item. Example: with 3 stored items, sending 2 fails here before
                // anything is changed.
                if (r.Items.Length != testSetItems.Count)
                {
                    throw new Exception("The number of items received does not equal the number of items in the database, please try again.");
                }

                for (var i = 0; i < r.Items.Length; i++)
                {
                    // Entry i is mapped onto the i-th item in the order GetCollection returned
                    // them, so clients must send entries in that same order.
                    testSetItems[i] = _mapper.MapFromRequest<TestSetItem, TestSetItemPatchEntity>(r.Items[i], testSetItems[i]);
                }

                _testSetItemManager.UpdateCollection(testSetItems);
            });
        }

        #endregion

        #region DELETE

        public void Delete(RequestTestSetItemDelete request)
        {
            ExecuteRequest(request, r =>
            {
                // Removes every item the manager returns for a null filter, in a single
                // RemoveCollection call.
                var testSetItems = _testSetItemManager.GetCollection(null);
                _testSetItemManager.RemoveCollection(testSetItems);
            });
        }

        #endregion

        #region GET BY SEQ

        public ResponseTestSetItemSingle Get(RequestTestSetItemBySeqGet request)
        {
            return ExecuteRequest(request, r =>
            {
                var testSetItem = GetTestSetItemBySeq(r.Seq);
                return _mapper.MapToResponse<ResponseTestSetItemSingle, TestSetItem>(testSetItem);
            });
        }

        #endregion

        #region POST BY SEQ

        public ResponseTestSetItemSingle Post(RequestTestSetItemBySeqPost request)
        {
            return ExecuteRequest(request, r =>
            {
                var testSetItem = _mapper.MapFromRequest<TestSetItem, RequestTestSetItemBySeqPost>(r);

                var testSetItemAdded = _testSetItemManager.Add(testSetItem);

                return _mapper.MapToResponse<ResponseTestSetItemSingle, TestSetItem>(testSetItemAdded);
            });
        }

        #endregion

        #region PUT BY SEQ

        public ResponseTestSetItemSingle Put(RequestTestSetItemBySeqPut request)
        {
            return ExecuteRequest(request, r =>
            {
                var testSetItem = GetTestSetItemBySeq(r.Seq);

                // Reset the custom fields
                testSetItem.ResetAllCustomFields();

                // Because custom fields were cleared just above, any custom field this mapping
                // does not set keeps its reset value after the update.
                var mappedTestSetItem = _mapper.MapFromRequest<TestSetItem, RequestTestSetItemBySeqPut>(r, testSetItem);

                var testSetItemUpdated = _testSetItemManager.Update(mappedTestSetItem);
                return _mapper.MapToResponse<ResponseTestSetItemSingle, TestSetItem>(testSetItemUpdated);
            });
        }

        #endregion
        
        #region PATCH BY SEQ

        public ResponseTestSetItemSingle Patch(RequestTestSetItemBySeqPatch request)
        {
            return ExecuteRequest(request, r =>
            {
                var testSetItem = GetTestSetItemBySeq(r.Seq);
                // Unlike Put by seq, custom fields are not reset before mapping onto the loaded
                // item.
                var mappedTestSetItem = _mapper.MapFromRequest<TestSetItem, RequestTestSetItemBySeqPatch>(r, testSetItem);

                var testSetItemUpdated = _testSetItemManager.Update(mappedTestSetItem);

                return _mapper.MapToResponse<ResponseTestSetItemSingle, TestSetItem>(testSetItemUpdated);
            });
        }

        #endregion

        #region DELETE BY SEQ

        public void Delete(RequestTestSetItemBySeqDelete request)
        {
            ExecuteRequest(request, r =>
            {
                // Looking the item up first turns an unknown sequence number into a
                // NotFoundException instead of passing a missing id to Remove.
                var testSetItem = GetTestSetItemBySeq(r.Seq);
                _testSetItemManager.Remove(testSetItem.Id);
            });
        }

        #endregion

        /// <summary>
        /// Returns the first item whose Seq equals seqNumber, or throws NotFoundException when none
        /// matches; if several share the number, only the first the manager yields is used.
        /// </summary>
        private TestSetItem GetTestSetItemBySeq(int seqNumber)
        {
            var testSetsItems = _testSetItemManager.GetCollection(x => x.Seq == seqNumber);

            if (!testSetsItems.Any())
            {
                throw new NotFoundException($"The test set item with sequence number '{seqNumber}' was not found.");
            }

            return testSetsItems.FirstOrDefault();
        }

        /// <summary>
        /// Converts request entities to TestSetItem and stamps each with the test set id and
        /// project id from the request, overwriting whatever the mapper set for those two fields.
        /// Throws when the array is empty.
        /// </summary>
        private List<TestSetItem> MapItems(TestSetItemEntity[] entities, int id, int projectId)
        {
            if (entities.Any() == false)
            {
                throw new Exception("No test set items are specified. If you want to delete all the items, use the Delete method.");
            }

            // ToList materialises the mapped items so the ForEach assignments below change the
            // same objects that are returned.
            var testSetItems = entities.Select(testSetItemEntity => _mapper.MapFromRequest<TestSetItem, TestSetItemEntity>(testSetItemEntity)).ToList();
            testSetItems.ForEach(x => x.TestSetId = id);
            testSetItems.ForEach(x => x.ProjectId = projectId);

            return testSetItems;
        }
    }
}
