/*
 * Runs before saves and sets UserId on each entity. A new entity, one with no old copy, takes the
 * requesting user. An updated one gets back the user it already had, so a UserId sent with the
 * update is overwritten. Both entry points share ProcessEntity and hand back the same instances.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasUserId.Pre
{
    /// <summary>
    /// Assigns new entities to the requesting user; updates keep the stored user.
    /// </summary>
    public class SetUserId<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IHasUserId
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public SetUserId(ILorbevelRequestContext lorbevelRequestContext)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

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
                // A missing or shorter old list makes the remaining entities new, so they take the
                // requesting user.
                var oldEntity = oldEntities != null && i < oldEntities.Count ? oldEntities[i] : null;
                ProcessEntity(newEntities[i], oldEntity);
            }

            return newEntities;
        }

        private void ProcessEntity(TEntity newEntity, TEntity oldEntity)
        {
            newEntity.UserId = oldEntity == null ? _lorbevelRequestContext.UserId : oldEntity.UserId;
        }
    }
}
