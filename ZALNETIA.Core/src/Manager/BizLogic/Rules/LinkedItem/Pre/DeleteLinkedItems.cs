/*
 * Removes the linked-item rows that belong to records of the rule's entity type when those records
 * are deleted, either one at a time or in a bulk request. Both Process overloads reduce their
 * input to a set of record IDs and pass it to ProcessEntities. ProcessEntities builds the
 * entity-code filter, reads only the IDs of matching LinkedItem rows and removes them. The bulk
 * overload reads BulkAction from the request context to tell deletes and updates apart from
 * creates and copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Pre
{
    /// <summary>
    /// DeleteLinkedItems is a pre-delete rule that removes all linked items associated with an entity.
    /// </summary>
    public class DeleteLinkedItems<TEntity> : IBizPreRule<TEntity>,
        IBizPreBulkRule<TEntity>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        private readonly ILinkedItemRepository _linkedItemRepository;
        private readonly IFieldsParamsFactory _fieldsParamsFactory;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteLinkedItems{TEntity}"/> rule.
        /// </summary>
        public DeleteLinkedItems(ILinkedItemRepository linkedItemRepository,
            IFieldsParamsFactory fieldsParamsFactory,
            ILorbevelRequestContext lorbevelRequestContext)
        {
            _linkedItemRepository = linkedItemRepository;
            _fieldsParamsFactory = fieldsParamsFactory;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        /// <summary>
        /// A non-null newEntity means a create or update, so it passes through untouched. Only a
        /// delete, where new is null and old is present, clears links, and the rule then returns
        /// null because no entity remains to save.
        /// </summary>
        public TEntity Process(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity != null) return newEntity;
            if (oldEntity == null) return default(TEntity);

            ProcessEntities(new[] { oldEntity.Id });

            return default(TEntity);
        }

        public List<TEntity> Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            // The action comes from the request context, not the arguments, so the same lists are
            // treated differently per bulk action; any action not listed falls to default and
            // returns null.
            switch (_lorbevelRequestContext.BulkAction)
            {
                case BulkAction.CREATE:
                case BulkAction.IMPORT:
                case BulkAction.ADD_TO_PROJECT:
                case BulkAction.COPY:
                case BulkAction.RENAME:
                case BulkAction.EDIT_TEMPLATE:
                case BulkAction.FolderCloned:
                case BulkAction.RecordCopied:
                case BulkAction.FolderCopied:
                    // Do nothing
                    return newEntities;
                case BulkAction.DELETE:
                    if (oldEntities == null) return null;
                    // Every old record is being deleted, so links are cleared for all of their IDs
                    // and nothing is returned for saving.
                    ProcessEntities(oldEntities.Select(x => x.Id));
                    return null;
                case BulkAction.UPDATE_SINGLE_FIELD:
                case BulkAction.UPDATE_MULTIPLE_FIELDS:
                case BulkAction.FolderUpdated:
                case BulkAction.RecordMoved:
                case BulkAction.FolderMoved:
                    // Field updates remove only the links of old records that are no longer present,
                    // and the new entities are still returned for saving.
                    if (oldEntities == null) return null;
                    // A null new list and null entries are tolerated; e.g. old IDs 1, 2, 3 with
                    // new IDs 1, 3 clear links only for 2.
                    var remainingIds = new HashSet<int>(newEntities?.Where(x => x != null).Select(x => x.Id) ?? Enumerable.Empty<int>());
                    ProcessEntities(oldEntities.Select(x => x.Id).Where(id => !remainingIds.Contains(id)).ToList());
                    return newEntities;
                default:
                    return null;
            }
        }

        private void ProcessEntities(IEnumerable<int> fkIds)
        {
            var entityCode = EntityExtension.GetEntityCode<TEntity>();
            var filterEntityCode = entityCode.ToString();
            // For ListEntry records the filter becomes the entity code, a hyphen and the
            // ListTypeCode. Without a ListTypeCode this throws before any repository call.
            if (entityCode == EntityCode.ListEntry)
            {
                if (string.IsNullOrWhiteSpace(_lorbevelRequestContext.ListTypeCode))
                    throw new ArgumentException("ListTypeCode is missing in the request context.", nameof(_lorbevelRequestContext.ListTypeCode));
                filterEntityCode = $"{entityCode}-{_lorbevelRequestContext.ListTypeCode}";
            }

            // Only the Id column is requested, since IDs are all that Remove needs.
            var linkedItemFields = _fieldsParamsFactory.CreateFieldsParams<ZALNETIA.Common.Domain.LinkedItem>(
                x => x.Id);

            // Matching is on FKId and EntityCode only, so rows where these records appear as
            // LinkedFkId are not selected.
            var linkedItemIds = _linkedItemRepository.GetCollection(
                    x => fkIds.Contains(x.FKId) && x.EntityCode == filterEntityCode,
                    selectFields: linkedItemFields)
                .Select(x => x.Id);
            _linkedItemRepository.Remove(linkedItemIds);
        }
    }
}
