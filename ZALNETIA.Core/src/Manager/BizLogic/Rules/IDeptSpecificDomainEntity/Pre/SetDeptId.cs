/*
 * Runs before saves and sets DeptId on each entity. A new entity, one with no old copy, takes the
 * department of the request. An updated one gets back the department it already had, so a
 * department sent with the update is overwritten. Both entry points share ProcessEntity and return
 * the instances they were given.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IDeptSpecificDomainEntity.Pre
{
    /// <summary>
    /// Puts new entities into the department of the request; updates keep the stored department.
    /// </summary>
    public class SetDeptId<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IDeptSpecificDomainEntity
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public SetDeptId(ILorbevelRequestContext lorbevelRequestContext)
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
                // A missing old list, or one shorter than the new list, makes the extra entities
                // new. With three new and one old entity, the second and third take the request's
                // department.
                var oldEntity = oldEntities != null && i < oldEntities.Count ? oldEntities[i] : null;
                ProcessEntity(newEntities[i], oldEntity);
            }

            return newEntities;
        }

        private void ProcessEntity(TEntity newEntity, TEntity oldEntity)
        {
            newEntity.DeptId = oldEntity == null ? _lorbevelRequestContext.DeptId : oldEntity.DeptId;
        }
    }
}
