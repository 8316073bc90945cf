/*
 * Relates an entity, identified by an int id, to many TOtherEntity objects, which must be class
 * entities with an int id and a parameterless constructor. Related entities are read, added or
 * removed by object, or existing ones connected and disconnected by id pair.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IToManyRelation<TOtherEntity> 
        where TOtherEntity : class, IEntity, IIdentifiableEntity<int>, new()
    {
        IEnumerable<TOtherEntity> GetRelatedEntitiesById(int entityId);
        TOtherEntity AddRelatedEntityById(int entityId, TOtherEntity relatedEntity);
        void RemoveEntityRelatedWithId(int entityId, TOtherEntity relatedEntity);

        void ConnectExistingEntities(int entityId, int relatedEntityId);
        void RemoveExistingConnection(int entityId, int relatedEntityId);
    }
}
