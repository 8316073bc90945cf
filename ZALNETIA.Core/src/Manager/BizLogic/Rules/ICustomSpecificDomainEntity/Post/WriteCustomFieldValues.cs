/*
 * Runs after single or bulk saves and writes custom values beyond the first ten into one
 * CustomFieldValues row per entity. Both entry points lead to Write. Write keeps only entities
 * whose extra values exist and differ from the old copy, then reads their existing rows in one
 * query by entity code and ids. It copies each value by reflection onto the matching CustomN
 * property. Existing rows are updated one at a time; new rows are gathered and added in one call
 * at the end.
 */
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ICustomSpecificDomainEntity.Post
{
    /// <summary>
    /// Writes custom values 11 to 90 of a saved entity into its CustomFieldValues row (one row per
    /// entity, keyed by EntityCode and FKId); values 1 to 10 are stored with the entity itself.
    /// </summary>
    public class WriteCustomFieldValues<TEntity> : IBizPostRule<TEntity>, IBizPostBulkRule<TEntity>
        where TEntity : class, IEntity, ZALNETIA.Common.Domain.Interface.ICustomSpecificDomainEntity, IIdentifiableEntity<int>
    {
        /// <summary>
        /// CustomValues index where the extra values start: index 10 is the eleventh value.
        /// </summary>
        private const int FirstExtraValue = 10;
        /// <summary>
        /// Exclusive upper bound on the index copied; with the +1 in the property name the last
        /// property written is Custom90.
        /// </summary>
        private const int LastExtraValue = 90;

        private readonly ICustomFieldValuesRepository _customFieldValuesRepository;

        public WriteCustomFieldValues(ICustomFieldValuesRepository customFieldValuesRepository)
        {
            _customFieldValuesRepository = customFieldValuesRepository;
        }

        public void Process(TEntity newEntity, TEntity oldEntity)
        {
            // Deletes remove the row together with the entity, so only adds and updates are handled.
            if (newEntity == null)
            {
                return;
            }

            // The single entity becomes a one-item list so it takes the same path as a bulk save.
            Write(new List<TEntity> { newEntity }, oldEntity == null ? null : new List<TEntity> { oldEntity });
        }

        public void Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (newEntities == null || !newEntities.Any())
            {
                return;
            }

            Write(newEntities, oldEntities);
        }

        private void Write(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            // Entities with ten or fewer values have nothing to write. Old copies are matched by
            // Id, so the order of oldEntities does not matter here.
            var changed = newEntities
                .Where(x => x.CustomValues != null && x.CustomValues.Length > FirstExtraValue)
                .Where(x => HasChanges(x, oldEntities?.FirstOrDefault(o => o.Id == x.Id)))
                .ToList();
            if (!changed.Any())
            {
                return;
            }

            var entityCode = EntityExtension.GetEntityCode<TEntity>().ToString();
            var ids = changed.Select(x => x.Id).ToArray();
            // One query covers all changed ids; entities without a row get a new one below.
            var existingRows = _customFieldValuesRepository
                .GetCollection(x => x.EntityCode == entityCode && ids.Contains(x.FKId))
                .ToList();

            // The property list is read once per call and searched by name for each value.
            var properties = typeof(CustomFieldValues).GetProperties();
            var rowsToAdd = new List<CustomFieldValues>();
            foreach (var entity in changed)
            {
                var row = existingRows.FirstOrDefault(x => x.FKId == entity.Id);
                var isNew = row == null;
                if (isNew)
                {
                    row = new CustomFieldValues
                    {
                        EntityCode = entityCode,
                        FKId = entity.Id
                    };
                }

                // Same copy as TestRunManager.CreateTestRunItemCfv: CustomValues index 10 goes to
                // Custom11, index 89 to Custom90.
                for (var count = FirstExtraValue; count < LastExtraValue && count < entity.CustomValues.Length; count++)
                {
                    // count 10 looks up Custom11 and count 89 looks up Custom90; a name that
                    // CustomFieldValues lacks is skipped.
                    var property = properties.FirstOrDefault(x => x.Name == $"Custom{count + 1}");
                    if (property != null)
                    {
                        property.SetValue(row, entity.CustomValues[count]);
                    }
                }

                if (isNew)
                {
                    rowsToAdd.Add(row);
                }
                else
                {
                    _customFieldValuesRepository.Update(row);
                }
            }

            // New rows are written in a single Add after the loop rather than one insert per
            // entity.
            if (rowsToAdd.Any())
            {
                _customFieldValuesRepository.Add(rowsToAdd);
            }
        }

        private static bool HasChanges(TEntity newEntity, TEntity oldEntity)
        {
            // With no old values, as on an add, any non-empty extra value counts as a change; if
            // all are null or empty, no row is written.
            if (oldEntity?.CustomValues == null)
            {
                return newEntity.CustomValues.Skip(FirstExtraValue).Any(x => !string.IsNullOrEmpty(x));
            }

            // Otherwise any difference from index 10 on counts, including a different number of
            // values.
            return !newEntity.CustomValues.Skip(FirstExtraValue).SequenceEqual(oldEntity.CustomValues.Skip(FirstExtraValue));
        }
    }
}
