/*
 * Stamps UpdateUserId with the current request user before entities are saved, for one entity or a
 * list. The old entities are ignored, and the same objects are changed in place and returned.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasUpdateUserId.Pre
{
    public class SetUpdateUserId<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity> where TEntity : class, IHasUpdateUser
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public SetUpdateUserId(ILorbevelRequestContext lorbevelRequestContext)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public TEntity Process(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            // Requests from a no-access or system user leave UpdateUserId as it arrived, keeping
            // whatever value the entity already holds.
            if (!_lorbevelRequestContext.IsNoAccessUser && !_lorbevelRequestContext.IsSystemUser)
            {
                ProcessEntity(newEntity);
            }

            return newEntity;
        }

        public List<TEntity> Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (newEntities == null)
            {
                return null;
            }

            // Same user check as the single-entity overload. A null list returns null, but null
            // items inside the list are not checked.
            if (!_lorbevelRequestContext.IsNoAccessUser && !_lorbevelRequestContext.IsSystemUser)
            {
                foreach (var newEntity in newEntities)
                {
                    ProcessEntity(newEntity);
                }
            }

            return newEntities;
        }

        private void ProcessEntity(TEntity newEntity)
        {
            newEntity.UpdateUserId = _lorbevelRequestContext.UserId;
        }
    }
}
