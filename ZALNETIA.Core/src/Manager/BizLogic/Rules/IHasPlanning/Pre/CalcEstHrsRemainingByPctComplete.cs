/*
 * Derives the remaining estimated hours from percent complete when the percentage is edited, for
 * one entity or for a list. The bulk overload pairs new and old entities by index, so a non-null
 * old list must have at least as many items as the new list. A null old list treats every entity
 * as new.
 */
using System.Collections.Generic;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Pre
{
    public class CalcEstHrsRemainingByPctComplete<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity>
        where TEntity : class, ZALNETIA.Common.Domain.Interface.IHasPlanning, new()
    {
        public TEntity Process(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null) return null;

            ProcessEntity(newEntity, oldEntity);

            return newEntity;
        }

        public List<TEntity> Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (newEntities == null) return null;

            for (var i = 0; i < newEntities.Count; i++)
            {
                var newEntity = newEntities[i];
                var oldEntity = oldEntities?[i];
                ProcessEntity(newEntity, oldEntity);
            }

            return newEntities;
        }

        private void ProcessEntity(TEntity newEntity, TEntity oldEntity)
        {
            var oldPlanning = (ZALNETIA.Common.Domain.Interface.IHasPlanning)oldEntity;

            // An unchanged percentage leaves the entity alone. With no old entity the
            // null-conditional side is null, so a new entity with a set percentage goes on.
            if (newEntity.PctComplete == oldPlanning?.PctComplete)
                return;

            // A remaining-hours value changed in the same edit is kept. Only an untouched value,
            // or 0 on a new entity, is recalculated from actual hours, estimated hours and the new
            // percentage.
            if (newEntity.EstHrsRemaining == (((ZALNETIA.Common.Domain.Interface.IHasPlanning)oldEntity)?.EstHrsRemaining ?? 0))
            {
                newEntity.EstHrsRemaining =
                    PlanningValuesHelper.CalcEstHrsRemainingByPctComplete(newEntity.ActHrs, newEntity.EstHrs,
                        newEntity.PctComplete);
            }
        }
    }
}
