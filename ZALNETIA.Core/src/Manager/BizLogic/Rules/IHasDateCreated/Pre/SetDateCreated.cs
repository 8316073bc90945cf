using System;
using System.Collections.Generic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasDateCreated.Pre
{
    /// <summary>
    /// Stamps the creation date on new entities; on updates the stored creation date is kept.
    /// </summary>
    public class SetDateCreated<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IHasDateCreated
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
            // Registered as a singleton for several types, so it holds no state and reads only
            // the clock.
            newEntity.DateCreated = oldEntity == null ? DateTime.Now : oldEntity.DateCreated;
        }
    }
}
