using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Post
{
    /// <summary>
    /// After an embedded record (note, attachment, custom field value) is added, changed or
    /// removed, the parent record is saved again through its own manager, so its update date and
    /// updater follow the change of its child.
    /// </summary>
    public class UpdateParent<TEntity> : IBizPostRule<TEntity>, IBizPostBulkRule<TEntity>
        where TEntity : class, IEntity, ZALNETIA.Common.Domain.Interface.IEmbeddedDomainEntity
    {
        private readonly IDynamicManagerFactory _dynamicManagerFactory;

        public UpdateParent(IDynamicManagerFactory dynamicManagerFactory)
        {
            _dynamicManagerFactory = dynamicManagerFactory;
        }

        public void Process(TEntity newEntity, TEntity oldEntity)
        {
            // On delete only the old entity names the parent.
            var entity = newEntity ?? oldEntity;
            if (entity == null)
            {
                return;
            }

            UpdateParents(new[] { entity });
        }

        public void Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            var entities = newEntities != null && newEntities.Any() ? newEntities : oldEntities;
            if (entities == null)
            {
                return;
            }

            UpdateParents(entities);
        }

        private void UpdateParents(IEnumerable<TEntity> entities)
        {
            // Each parent is saved once, however many of its children came in the batch.
            var parents = entities
                .Where(x => x.FKId > 0 && !string.IsNullOrWhiteSpace(x.EntityCode))
                .Select(x => new { x.EntityCode, x.FKId })
                .Distinct();

            foreach (var parent in parents)
            {
                EntityCode entityCode;
                if (!Enum.TryParse(parent.EntityCode, true, out entityCode))
                {
                    continue;
                }

                var manager = _dynamicManagerFactory.Create(entityCode);
                var parentEntity = manager?.Get(parent.FKId);
                if (parentEntity != null)
                {
                    manager.Update(parentEntity);
                }
            }
        }
    }
}
