/*
 * Runs before saves and fills OwnerUserId only on new entities that arrive with 0, using the
 * requesting user. If the request comes from a system user or a user flagged as no-access, the
 * owner stays 0. Updates and entities that already name an owner are left as they are. Both entry
 * points go through ProcessEntity.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasOwner.Pre
{
    /// <summary>
    /// Makes the requesting user the owner of a new entity that was given no owner.
    /// </summary>
    public class SetOwnerUserId<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IHasOwner
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public SetOwnerUserId(ILorbevelRequestContext lorbevelRequestContext)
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
                // Entities past the end of oldEntities, or all of them when it is null, count as
                // new.
                var oldEntity = oldEntities != null && i < oldEntities.Count ? oldEntities[i] : null;
                ProcessEntity(newEntities[i], oldEntity);
            }

            return newEntities;
        }

        private void ProcessEntity(TEntity newEntity, TEntity oldEntity)
        {
            // 0 means no owner was given; a non-zero owner or an existing old copy keeps what the
            // entity has.
            if (oldEntity != null || newEntity.OwnerUserId != 0)
            {
                return;
            }

            if (!_lorbevelRequestContext.IsNoAccessUser && !_lorbevelRequestContext.IsSystemUser)
            {
                newEntity.OwnerUserId = _lorbevelRequestContext.UserId;
            }
        }
    }
}
