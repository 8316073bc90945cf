/*
 * Purges soft-deleted defects and requirements, together with their history rows and the deleted
 * notes, file attachments and custom field values attached to them. The public method runs one
 * generic pass for each of the two parent types. Each pass pages through the deleted rows by Id
 * and asks NeedToRemove whether the item's delete record in history is old enough. For each
 * qualifying item it removes the embedded items first, then the item's history, then the deleted
 * row itself. All data access goes through injected managers, and the factories build paging,
 * sorting and field-selection parameters so queries read only the columns needed.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using System;
using ZALNETIA.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using IPagingParamsFactory = ZALNETIA.Common.Contracts.IPagingParamsFactory;
using IFieldsParamsFactory = ZALNETIA.Common.Contracts.IFieldsParamsFactory;
using ISortingParamsFactory = ZALNETIA.Common.Contracts.ISortingParamsFactory;
using INLogger = qacServiceManager.Logger.Inteface.INLogger;

namespace BatchJobs.RemoveDeletedItems
{
    public class DeletedItemsRemover
    {
        /// <summary>
        /// Rows fetched per page, and also the amount taken off the remaining count after each
        /// page, so a pass fetches ceil(count / 1000) pages; for example, 2500 items give three
        /// pages (2500, 1500, 500, then -500 ends the loop).
        /// </summary>
        private const int PageSize = 1000;
        private readonly INLogger _logger;
        private readonly IDeletedItemsContract<Defect, int> _deletedDefectsManager;
        private readonly IDeletedItemsContract<Requirement, int> _deletedRequirementsManager;
        private readonly IDeletedItemsContract<Note, int> _deletedNotesManager;
        private readonly IDeletedItemsContract<FileAttachment, int> _deletedAttachmentsManager;
        private readonly IDeletedItemsContract<CustomFieldValues, int> _deletedCustomFieldValuesManager;
        private readonly IBugsHistoryManager _bugsHistoryManager;
        private readonly IRequirementsHistoryManager _requirementsHistoryManager;
        private readonly INotesHistoryManager _notesHistoryManager;
        private readonly IAttachmentsHistoryManager _attachmentsHistoryManager;
        private readonly ICustomFiledValuesHistoryManager _customFiledValuesHistoryManager;
        private readonly IPagingParamsFactory _pagingParamsFactory;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly ISortingParamsFactory _sortingParamsFactory;

        public DeletedItemsRemover(INLogger logger,
            IDeletedItemsContract<Defect, int> deletedDefectsManager,
            IDeletedItemsContract<Requirement, int> deletedRequirementsManager,
            IDeletedItemsContract<Note, int> deletedNotesManager,
            IDeletedItemsContract<FileAttachment, int> deletedAttachmentsManager,
            IDeletedItemsContract<CustomFieldValues, int> deletedCustomFieldValuesManager,
            IBugsHistoryManager bugsHistoryManager,
            IRequirementsHistoryManager requirementsHistoryManager,
            INotesHistoryManager notesHistoryManager,
            IAttachmentsHistoryManager attachmentsHistoryManager,
            ICustomFiledValuesHistoryManager customFiledValuesHistoryManager,
            IPagingParamsFactory pagingParamsFactory,
            IFieldsParamsFactory fieldsParamsFactory,
            ISortingParamsFactory sortingParamsFactory)
        {
            _logger = logger;
            _deletedDefectsManager = deletedDefectsManager;
            _deletedRequirementsManager = deletedRequirementsManager;
            _deletedNotesManager = deletedNotesManager;
            _deletedAttachmentsManager = deletedAttachmentsManager;
            _deletedCustomFieldValuesManager = deletedCustomFieldValuesManager;
            _bugsHistoryManager = bugsHistoryManager;
            _requirementsHistoryManager = requirementsHistoryManager;
            _notesHistoryManager = notesHistoryManager;
            _attachmentsHistoryManager = attachmentsHistoryManager;
            _customFiledValuesHistoryManager = customFiledValuesHistoryManager;
            _pagingParamsFactory = pagingParamsFactory;
            _fieldsParamsFactory = fieldsParamsFactory;
            _sortingParamsFactory = sortingParamsFactory;
        }

        /// <summary>
        /// Defects are processed before requirements. A cancellation seen during the defect pass
        /// stops only that pass, so the requirement pass still starts and fetches one page before
        /// it checks the token.
        /// </summary>
        public void RemoveDeletedItems(CancellationToken cancellationToken, int olderThanInMonths)
        {
            _logger.LogDebug("Removing the items that were deleted {0} month(s) ago and earlier.", olderThanInMonths);

            _logger.LogDebug("Removing items from the BugsDeleted table.");
            RemoveDeletedItems(cancellationToken, _deletedDefectsManager, _bugsHistoryManager, olderThanInMonths);

            _logger.LogDebug("Removing items from the FunctionalSpecsDeleted table.");
            RemoveDeletedItems(cancellationToken, _deletedRequirementsManager, _requirementsHistoryManager, olderThanInMonths);
        }
        
        private void RemoveDeletedItems<TEntity, THistEntity>(CancellationToken cancellationToken,
            IDeletedItemsContract<TEntity, int> deletedItemsManager,
            IHistoryManager<THistEntity, TEntity> historyManager,
            int olderThanInMonths)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, new()
            where THistEntity : class, IHistoryEntity<TEntity>, IIdentifiableEntity<Guid>, IHistoryHasOperation, new()
        {
            int removedCounter = 0;

            // The count is taken once, with no filter, before any paging. It fixes how many pages
            // this pass fetches, so rows deleted while the job runs do not extend the loop.
            var itemsCount = deletedItemsManager.CountDeleted(null);

            if (itemsCount == 0)
            {
                _logger.LogDebug("{0} items have been removed.", removedCounter);
                return;
            }

            // The entity code is what links the parent to its embedded notes, attachments and
            // custom field values; the friendly name is used only in log messages.
            var entityCode = EntityExtension.GetEntityCode<TEntity>();
            var entityNameSingular = entityCode.GetUserFriendlyEntityNameSingular();
            var skip = 0;

            // Ordering by Id keeps the rows in the same order on every page query, and the field
            // selection limits each query to the Id column.
            var sortingParams = _sortingParamsFactory.CreateSortingParams<TEntity>(x => x.Id, true);
            var fieldsParams = _fieldsParamsFactory.CreateFieldsParams<TEntity>(x => x.Id);
            
            while (itemsCount > 0)
            {
                // skip grows only for items left in the table, because removed rows no longer
                // appear in the next query. Offsetting by the kept items alone starts the next
                // page right after them; for example, a page of 1000 with 400 kept gives an offset
                // of 400 next time.
                var pagingParams = _pagingParamsFactory.CreatePagingParam(skip, PageSize);

                var ids = deletedItemsManager.GetDeletedCollection(null, pagingParams, sortingParams, fieldsParams)
                    .Select(x => x.Id).ToList();
                
                foreach (var id in ids)
                {
                        // An exception for one item is logged, and the loop moves on to the next
                        // Id, so a single failure does not end the pass.
                        try
                    {
                        if (NeedToRemove(id, olderThanInMonths, historyManager))
                        {
                            _logger.LogDebug("{0} ID: {1}. Removing notes from the NotesDeleted table and the corresponding data from the NotesHistory table.", entityNameSingular, id);
                            // Embedded items go first, then the parent's history, then the parent
                            // row, so no row keyed to the parent by FKId outlives it.
                            RemoveEmbeddedItems(_deletedNotesManager, _notesHistoryManager, entityCode, id);

                            _logger.LogDebug("{0} ID: {1}. Removing file attachments from the AttachmentsDeleted table and the corresponding data from the AttachmentsHistory table.", entityNameSingular, id);
                            RemoveEmbeddedItems(_deletedAttachmentsManager, _attachmentsHistoryManager, entityCode, id);
                            
                            _logger.LogDebug("{0} ID: {1}. Removing custom field values from the CustomFieldValuesDeleted table and the corresponding data from the CustomFieldValuesHistory table.", entityNameSingular, id);
                            RemoveEmbeddedItems(_deletedCustomFieldValuesManager, _customFiledValuesHistoryManager, entityCode, id);

                            _logger.LogDebug("Removing the {0} with the ID {1} and the corresponding records from the History table.", entityNameSingular, id);
                            RemoveHistory(historyManager, id);
                            deletedItemsManager.RemoveDeleted(id);
                            removedCounter++;
                        }
                        else
                        {
                            skip++;
                        }
                    }
                    catch (Exception exception)
                    {
                        _logger.LogDebug("An error occurred while removing the deleted item.");
                        _logger.LogError(exception);
                    }
                }

                // The loop is driven by the page count rather than by the rows actually returned,
                // so it ends once the initial count is used up, even when a page comes back short.
                itemsCount -= PageSize;

                // The token is checked only between pages, so a page that has started always runs
                // to its end.
                if (cancellationToken.IsCancellationRequested)
                {
                    _logger.LogDebug("The operation was stopped by the user or due to a timeout.");
                    break;
                }
            }

            _logger.LogDebug("{0} items have been removed.", removedCounter);
        }

        /// <summary>
        /// Fetches, without paging, every deleted embedded row whose EntityCode string and FKId
        /// match the parent. For each one it clears that row's own history by its Id, then removes
        /// the row.
        /// </summary>
        private void RemoveEmbeddedItems<TEntity, THistEntity>(IDeletedItemsContract<TEntity, int> deletedItemsManager,
            IHistoryManager<THistEntity, TEntity> historyManager,
            EntityCode entityCode, int fkId)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IEmbeddedDomainEntity, new()
            where THistEntity : class, IHistoryEntity<TEntity>, IIdentifiableEntity<Guid>, new()
        {
            var fieldsParams = _fieldsParamsFactory.CreateFieldsParams<TEntity>(x => x.Id);

            var idsToRemove = deletedItemsManager
                .GetDeletedCollection(x => x.EntityCode == entityCode.ToString() && x.FKId == fkId,
                    null, null, fieldsParams)
                .Select(x => x.Id).ToList();

            foreach (var idToRemove in idsToRemove)
            {
                RemoveHistory(historyManager, idToRemove);
                deletedItemsManager.RemoveDeleted(idToRemove);
            }
        }

        private bool NeedToRemove<TEntity, THistEntity>(int id, int olderThanInMonths, IHistoryManager<THistEntity, TEntity> historyManager)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, new()
            where THistEntity : class, IHistoryEntity<TEntity>, IIdentifiableEntity<Guid>, IHistoryHasOperation, new()
        {
            // A month count of zero or less turns off the age check, so every deleted item
            // qualifies for removal.
            if (olderThanInMonths <= 0)
            {
                return true;
            }

            var idString = id.ToString();
            
            // Matches the history row written when the item was deleted: the old value holds the
            // item's own Id as text, the new value is null and the operation is Delete.
            Expression<Func<THistEntity, bool>> deletedItemFilter = x => x.FKId == id
                                                                         && x.OldValue == idString
                                                                         && x.NewValue == null
                                                                         && x.Operation == "Delete";

            var fieldsParams =
                _fieldsParamsFactory.CreateFieldsParams<THistEntity>(x => x.DateCreated);
            
            // Only the creation date of the first matching record is read, with its time of day
            // dropped.
            DateTime? dateDeletedFromBase = historyManager.GetCollection(deletedItemFilter, null, null, fieldsParams)
                .FirstOrDefault()?.DateCreated.Date;

            // Without a delete record the item's age cannot be judged, so it is kept, and the
            // caller counts it in skip.
            if (dateDeletedFromBase == null)
            {
                _logger.LogError("Unable to find information about deletion of an item with the ID {0} in the History table.", id);
                return false;
            }

            // The cutoff is today's date minus the given months. With 2 months, an item deleted
            // exactly two months ago to the day is removed, and one deleted a day later is kept.
            // AddMonths clamps to the end of a shorter month, so going back one month from the
            // 31st into a 30-day month gives the 30th.
            var isTimeToRemove = (DateTime.Now.AddMonths(-1 * olderThanInMonths)).Date;

            return dateDeletedFromBase <= isTimeToRemove;
        }

        /// <summary>
        /// Collects the Ids of all history rows whose FKId is the given item and deletes them in a
        /// single call. Remove is not called when nothing matched.
        /// </summary>
        private void RemoveHistory<TEntity, THistEntity>(IHistoryManager<THistEntity, TEntity> historyManager, int fkId)
            where TEntity : class, IEntity, IIdentifiableEntity<int>, new()
            where THistEntity : class, IHistoryEntity<TEntity>, IIdentifiableEntity<Guid>, new()
        {
            var fieldsParams = _fieldsParamsFactory.CreateFieldsParams<THistEntity>(x => x.Id);

            var historyIds = historyManager
                .GetCollection(x => x.FKId == fkId,
                    null, null, fieldsParams)
                .Select(x => x.Id).ToList();

            if (historyIds.Count > 0)
            {
                historyManager.Remove(historyIds);
            }
        }
    }
}
