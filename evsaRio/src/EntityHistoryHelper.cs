/*
 * Produces field histories as ItemHistory records for defects, requirements, notes and file
 * attachments. GetUpdatedFieldsHistory reads the stored history rows that share one action id from
 * the bug or requirement history manager. GetAllFieldsAsHistory instead builds a synthetic history
 * from an entity's current state. Each mapped, non-null property becomes a record with a null old
 * value, and defects and requirements also get one record per non-null custom value slot.
 * Synthetic records carry the entity's creation date as their date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using evsaRio.Contracts;
using evsaRio.Models;

namespace evsaRio
{
    public class EntityHistoryHelper : IEntityHistoryHelper
    {
        private readonly IBugsHistoryManager _bugsHistoryManager;
        private readonly IRequirementsHistoryManager _requirementsHistoryManager;
        private readonly IPropertyNameHelper _propertyNameHelper;
        private ILogger _logger;

        public EntityHistoryHelper(IBugsHistoryManager bugsHistoryManager, IRequirementsHistoryManager requirementsHistoryManager, IPropertyNameHelper propertyNameHelper, ILogManager logManager)
        {
            _bugsHistoryManager = bugsHistoryManager;
            _requirementsHistoryManager = requirementsHistoryManager;
            _propertyNameHelper = propertyNameHelper;
            _logger = logManager.GetLogger("EntityHistoryHelper");
        }

        public IEnumerable<ItemHistory> GetUpdatedFieldsHistory(Type entityType, Guid actionGuid)
        {
            // Attachments and notes return an empty list without any query; any other unsupported
            // type also returns empty but is logged as an error.
            if (entityType == typeof(FileAttachment) || entityType == typeof(Note))
            {
                _logger.Debug("History is not required for {0}", entityType);
                return new List<ItemHistory>();
            }

            _logger.Trace("Searching for History with actionId {0}", actionGuid);

            IEnumerable<IHistoryEntity> histItems;
            if (entityType == typeof(Defect))
            {
                histItems = _bugsHistoryManager.GetCollection(bh => bh.ActionId == actionGuid);
            }
            else if (entityType == typeof(Requirement))
            {
                histItems = _requirementsHistoryManager.GetCollection(bh => bh.ActionId == actionGuid);
            }
            else
            {
                _logger.Error("History is not supported for {0}", entityType);
                return new List<ItemHistory>();
            }
            // The projection is lazy, so rows are mapped to ItemHistory only when the caller
            // enumerates the result.
            return histItems.Select(histItem =>
                new ItemHistory
                {
                    FieldName = histItem.ColName,
                    DateCreated = histItem.DateCreated,
                    NewValue = histItem.NewValue,
                    OldValue = histItem.OldValue
                });
        }

        /// <summary>
        /// Iterator method: nothing is read until the result is enumerated, and properties are
        /// visited in reflection order.
        /// </summary>
        public IEnumerable<ItemHistory> GetAllFieldsAsHistory<TEntity>(TEntity entity) where TEntity : IEntity, IIdentifiableEntity<int>, IHasDateCreated
        {
            var entityType = entity.GetType();
            var properties = entityType.GetProperties();
            var dateCreated = entity.DateCreated;
            var custValuesDbName = "CustomValues";
            foreach (var propInfo in properties)
            {
                List<string> additionalFields;
                // Properties with no DB name are skipped, as is the "CustomValues" property, whose
                // slots are emitted separately by GetCustomFieldValues.
                string dbPropertyName = _propertyNameHelper.GetDbPropertyName(entityType, propInfo.Name, out additionalFields);
                if (dbPropertyName != null && dbPropertyName != custValuesDbName)
                {
                    // When the helper reports additional fields, the first of them replaces the DB
                    // name as the record's FieldName.
                    if (additionalFields != null && additionalFields.Any())
                    {
                        dbPropertyName = additionalFields.First();
                    }
                    var itemValue = propInfo.GetValue(entity);
                    // Null property values produce no record; non-null values are stored through
                    // ToString.
                    if (itemValue != null)
                    {
                        yield return new ItemHistory
                        {
                            DateCreated = dateCreated,
                            FieldName = dbPropertyName,
                            OldValue = null,
                            NewValue = itemValue.ToString()
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Pairs slot k of CustomValues with name k of CustomFieldsNames.Array, so CustomValues
        /// must be at least as long as that array. For example, a non-null slot 2 yields a record
        /// named CustomFieldsNames.Array[2].
        /// </summary>
        private IEnumerable<ItemHistory> GetCustomFieldValues<TEntity>(TEntity entity) where TEntity : IEntity, ICustomSpecificDomainEntity, IHasDateCreated
        {
            var dateCreated = entity.DateCreated;
            for (int k = 0; k < CustomFieldsNames.Array.Length; k++)
            {
                if (entity.CustomValues[k] != null)
                {
                    var fieldName = CustomFieldsNames.Array[k];
                    var value = entity.CustomValues[k];
                    yield return new ItemHistory
                    {
                        DateCreated = dateCreated,
                        FieldName = fieldName,
                        OldValue = null,
                        NewValue = value
                    };
                }
            }
        }

        /// <summary>
        /// Dispatches on the runtime type. For defects and requirements, custom value records
        /// follow the regular property records, and any other entity type yields an empty list.
        /// </summary>
        public IEnumerable<ItemHistory> GetAllFieldsAsHistory(IIdentifiableEntity<int> entity)
        {
            if (entity is Defect)
            {
                return GetAllFieldsAsHistory<Defect>((Defect)entity).Concat(GetCustomFieldValues((Defect)entity));
            }
            if (entity is Requirement)
            {
                return GetAllFieldsAsHistory<Requirement>((Requirement)entity).Concat(GetCustomFieldValues((Requirement)entity));
            }
            if (entity is Note)
            {
                return GetAllFieldsAsHistory<Note>((Note)entity);
            }
            if (entity is FileAttachment)
            {
                return GetAllFieldsAsHistory<FileAttachment>((FileAttachment)entity);
            }
            return new List<ItemHistory>();
        }
    }
}
