/*
 * Relates a left entity, given by its int id, to TOtherEntity items, which must be int-keyed
 * IEntity classes. The members list those items, add or remove one by object, or connect and
 * disconnect two existing ids.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IHasRelationWith<TOtherEntity> where TOtherEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        IEnumerable<TOtherEntity> GetEntitiesForId(int leftEntityId);

        void AddEntityForId(int leftEntityId, TOtherEntity rightEntity);

        void RemoveEntityForId(int leftEntityId, TOtherEntity rightEntity);

        void ConnectExistingEntities(int leftEntityId, int rightEntityId);

        void RemoveExistingConnection(int leftEntityId, int rightEntityId);
    }
}
