/*
 * Works the other way from the percent-to-hours rule: when the remaining estimated hours are
 * edited, percent complete is recalculated from actual hours, estimated hours and the new
 * remaining value. Both overloads share ProcessEntity. The bulk overload pairs new and old
 * entities by index and treats a null old list as all new.
 */
using System.Collections.Generic;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Pre
{
    public class CalcPctCompleteByEstHrsRemaining<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity>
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
            // Remaining hours equal to the old value, or to 0 when there is no old entity, count
            // as no edit. So a new entity created with 6 remaining hours is recalculated, and one
            // created with 0 is not. Changes to PctComplete are not checked here, so a new
            // remaining value overrides a percentage edited at the same time.
            if (newEntity.EstHrsRemaining == (((ZALNETIA.Common.Domain.Interface.IHasPlanning)oldEntity)?.EstHrsRemaining ?? 0))
                return;

            var estHrsRemaining = newEntity.EstHrsRemaining;
            var pctCompl = PlanningValuesHelper.CalcPctCompleteByEstHrsRemaining(newEntity.ActHrs, newEntity.EstHrs, estHrsRemaining);
            newEntity.PctComplete = pctCompl;
        }
    }
}
