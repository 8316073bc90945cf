using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasPlanning.Pre
{
    /// <summary>
    /// Pre-save rule, single or bulk, that keeps percent complete, remaining hours and actual start
    /// and finish dates consistent with each other.
    /// </summary>
    public class AdjustPlanningValues<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, ZALNETIA.Common.Domain.Interface.IHasPlanning, new()
    {
        private readonly IWorkHourRepository _workHourRepository;
        public AdjustPlanningValues(IWorkHourRepository workHourRepository)
        {
            _workHourRepository = workHourRepository;
        }

        public TEntity Process(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null) return null;

            ProcessEntity(newEntity, oldEntity);

            return newEntity;
        }

        public List<TEntity> Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (newEntities == null) return null;

            // oldEntities, when given, must line up index by index with newEntities and be at
            // least as long. A null list treats every item as an insert.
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
            ZALNETIA.Common.Domain.Interface.IHasPlanning newPlanning = newEntity;
            if (newPlanning == null) return;

            ZALNETIA.Common.Domain.Interface.IHasPlanning oldPlanning = oldEntity;

            //This rule doesn't effect the modifications of the PctComplete
            if (oldEntity == null || newPlanning.PctComplete != oldPlanning?.PctComplete)
            {
                //Make sure the PctComplete is between 0 - 100
                if (newPlanning.PctComplete < 0) newPlanning.PctComplete = 0;
                if (newPlanning.PctComplete > 100) newPlanning.PctComplete = 100;
            }

            //Reset the act-finish-date if the task is incomplete and the finish date was not newly set
            if (newPlanning.PctComplete != 100 && oldEntity != null && newPlanning.ActFinish == oldPlanning.ActFinish)
            {
                newPlanning.ActFinish = DateTime.MinValue;
            }

            //Set the ActStart as today if there is time logged in it (and has not been set yet)
            if (newPlanning.ActHrs > 0 && newPlanning.ActStart == DateTime.MinValue)
            {
                newPlanning.ActStart = DateTime.Today;
            }

            //If PctComplete is 100, then the entity is also marked as done
            //This happens if the user set these row to 100 manually or via inline planning
            if (oldEntity == null && newPlanning.ActFinish != DateTime.MinValue ||
                (oldEntity != null &&
                 newPlanning.ActFinish != oldPlanning.ActFinish && newPlanning.ActFinish != DateTime.MinValue) ||
                newPlanning.PctComplete == 100)
            {
                newPlanning.PctComplete = 100;
                newPlanning.EstHrsRemaining = 0;

                if (newPlanning.ActStart == DateTime.MinValue)
                    newPlanning.ActStart = DateTime.Today;
                if (newPlanning.ActFinish == DateTime.MinValue)
                {
                    //Get the latest worked date from the work hour log
                    var actFinish = DateTime.MinValue;
                    // On update, the finish date is taken from the latest logged work date for
                    // this entity row. Inserts have no logged hours yet, so they use today.
                    if (oldEntity != null)
                    {
                        var entityCode = EntityExtension.GetEntityCode<TEntity>().ToString();
                        var rowId = ((IIdentifiableEntity<int>)newEntity).Id;
                        actFinish = _workHourRepository.Max<DateTime>(maxExpression: h => h.DateWorked,
                               filterExpression: h => h.EntityCode == entityCode && h.FKId == rowId);
                    }

                    newPlanning.ActFinish = actFinish != DateTime.MinValue ? actFinish : DateTime.Today;
                }
            }
            else
            {
                newPlanning.ActFinish = DateTime.MinValue;
            }

            // The start date is pulled back to the finish date, so start never lies after a set
            // finish date.
            if (newPlanning.ActStart > newPlanning.ActFinish && newPlanning.ActFinish > DateTime.MinValue)
            {
                newPlanning.ActStart = newPlanning.ActFinish;
            }

        }
    }
}
