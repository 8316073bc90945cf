using System;
using System.Collections.Generic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateOpened.Pre
{
    /// <summary>
    /// Sets the opened date of a new entity when the caller gave none; on updates the stored date
    /// is kept unless a new one was given.
    /// </summary>
    public class SetDateOpened<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IHasDateOpened
    {
        public TEntity Process(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            ProcessEntity(newEntity, oldEntity);

            return newEntity;
        }

        public List<TEntity> Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (newEntities == null)
            {
                return null;
            }

            // Old entities are paired with new ones by position, as the managers pass them.
            for (var i = 0; i < newEntities.Count; i++)
            {
                var oldEntity = oldEntities != null && i < oldEntities.Count ? oldEntities[i] : null;
                ProcessEntity(newEntities[i], oldEntity);
            }

            return newEntities;
        }

        private void ProcessEntity(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity.DateOpened != default(DateTime))
            {
                return;
            }

            newEntity.DateOpened = oldEntity == null || oldEntity.DateOpened == default(DateTime)
                ? DateTime.Now
                : oldEntity.DateOpened;
        }
    }
}
