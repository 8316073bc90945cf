/*
 * Keeps the sequence numbers of a test set's items contiguous from 1 when an item is created,
 * moved or removed. The stored items are read in Seq order and the list is edited in memory to
 * show the new layout. An empty placeholder item holds the slot the new or moved item will take.
 * Every stored item is then renumbered by its position, and only those whose number changed are
 * stamped and written back in one repository update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestSetItem.Pre
{
    using Common = ZALNETIA.Common;

    public class UpdateSeqForExixstingTestSetItems : IBizPreRule<Common.Domain.TestSetItem>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly ISortingParamsFactory _sortingParamsFactory;
        private readonly ITestSetItemRepository _testSetItemRepository;

        private enum Operations
        {
            PostItem,
            UpdateItem,
            RemoveItem
        }

        public UpdateSeqForExixstingTestSetItems(
            ILorbevelRequestContext lorbevelRequestContext,
            ISortingParamsFactory sortingParamsFactory,
            ITestSetItemRepository testSetItemRepository)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
            _sortingParamsFactory = sortingParamsFactory;
            _testSetItemRepository = testSetItemRepository;
        }

        /// <summary>
        /// Create, update and delete are told apart by which of the two entities is null. When both
        /// are null, nothing happens.
        /// </summary>
        public Common.Domain.TestSetItem Process(Common.Domain.TestSetItem newEntity, Common.Domain.TestSetItem oldEntity)
        {
            if (newEntity != null && oldEntity == null)
            {
                UpdateSeq(Operations.PostItem, newEntity.Seq, newEntity.TestSetId, newEntity.Id);
            }
            else if (newEntity != null && oldEntity != null)
            {
                UpdateSeq(Operations.UpdateItem, newEntity.Seq, newEntity.TestSetId, newEntity.Id);
            }
            else if (newEntity == null && oldEntity != null)
            {
                UpdateSeq(Operations.RemoveItem, oldEntity.Seq, oldEntity.TestSetId, oldEntity.Id);
            }
            return newEntity;
        }

        private void UpdateSeq(Operations operation, int seq, int testSetId, int itemId)
        {
            // A created or updated item with Seq 0 has no slot to open, so the other items are
            // left alone. Removal renumbers regardless of Seq.
            if (seq == 0 && operation != Operations.RemoveItem)
            {
                return;
            }

            var testSetItems = GetItemsForTestSet(testSetId).ToList();

            //if there are no Items for TestSet yet and it's not Update, there is no sence to make update for 1 item
            if (!testSetItems.Any() && operation != Operations.UpdateItem)
            {
                return;
            }

            //if it's update - we check that TestSet has Items and TestSetItem is really updated 
            if (operation == Operations.UpdateItem &&
                (!testSetItems.Any() || testSetItems.Exists(x => x.Id == itemId && x.Seq == seq)))
            {
                return;
            }

            var insertIndex = seq - 1;
            switch (operation)
            {
                case Operations.PostItem:
                    // A Seq past the end inserts no placeholder, so the item counts as appended.
                    // Example: items A1, B2, C3 plus a new item with Seq 2 give [A, placeholder,
                    // B, C], which is renumbered to A1, B3, C4.
                    if (insertIndex < testSetItems.Count)
                    {
                        testSetItems.Insert(insertIndex, new Common.Domain.TestSetItem());
                    }
                    break;
                case Operations.UpdateItem:
                    // Moving B from 2 to 1 in A1, B2, C3 gives [placeholder, A, C], so A becomes 2
                    // and C stays 3.
                    testSetItems.RemoveAll(x => x.Id == itemId);
                    if (insertIndex < testSetItems.Count)
                    {
                        testSetItems.Insert(insertIndex, new Common.Domain.TestSetItem());
                    }
                    break;
                case Operations.RemoveItem:
                    // Removing B from A1, B2, C3 closes the gap, so only C is renumbered, to 2.
                    testSetItems.RemoveAll(x => x.Id == itemId);
                    break;
            }

            var itemsToUpdate = new List<Common.Domain.TestSetItem>();
            var currentSeq = 1;
            foreach (var item in testSetItems)
            {
                // The placeholder (id 0) only holds its slot and is never renumbered or saved.
                if (item.Id != 0 && item.Seq != currentSeq)
                {
                    item.Seq = currentSeq;
                    item.DateUpdated = DateTime.Now;
                    // As in SetUpdateUserId, no-access and system users leave UpdateUserId
                    // unchanged. DateUpdated is set in every case.
                    if (!_lorbevelRequestContext.IsNoAccessUser && !_lorbevelRequestContext.IsSystemUser)
                    {
                        item.UpdateUserId = _lorbevelRequestContext.UserId;
                    }
                    itemsToUpdate.Add(item);
                }

                currentSeq++;
            }

            _testSetItemRepository.Update(itemsToUpdate);
        }

        private IEnumerable<Common.Domain.TestSetItem> GetItemsForTestSet(int testSetId)
        {
            var sortParams = _sortingParamsFactory.CreateSortingParams<Common.Domain.TestSetItem>(x => x.Seq, true);

            return _testSetItemRepository.GetCollection(
                ts => ts.TestSetId == testSetId,
                sorting: sortParams);
        }
    }
}
