using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasCreator.Pre
{
    /// <summary>
    /// Records the requesting user as the creator of new entities; updates keep the stored creator.
    /// </summary>
    public class SetCreateUserId<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IHasCreator
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public SetCreateUserId(ILorbevelRequestContext lorbevelRequestContext)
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
                var oldEntity = oldEntities != null && i < oldEntities.Count ? oldEntities[i] : null;
                ProcessEntity(newEntities[i], oldEntity);
            }

            return newEntities;
        }

        private void ProcessEntity(TEntity newEntity, TEntity oldEntity)
        {
            if (oldEntity != null)
            {
                newEntity.CreateUserId = oldEntity.CreateUserId;
                return;
            }

            // No-access and system users leave CreateUserId as it came in.
            if (!_lorbevelRequestContext.IsNoAccessUser && !_lorbevelRequestContext.IsSystemUser)
            {
                newEntity.CreateUserId = _lorbevelRequestContext.UserId;
            }
        }
    }
}
