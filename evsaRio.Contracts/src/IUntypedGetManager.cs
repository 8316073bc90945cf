/*
 * Gives data access where the entity type is passed as a runtime Type instead of a generic
 * parameter. Calls are keyed by a TId, which must be equatable. They cover get, lookup of a
 * deleted entity, existence and deletion checks, update, and a collection query filtered by a
 * custom where string.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

namespace evsaRio.Contracts
{
    // ReSharper disable once TypeParameterCanBeVariant
    public interface IUntypedGetManager<TId> where TId : IEquatable<TId>
    {
        IIdentifiableEntity<TId> Get(Type entityType, TId entityId);
        IIdentifiableEntity<TId> GetDeletedById(Type entityType, TId entityId);
        bool IsExist(Type entityType, TId entityId);
        bool IsDeleted(Type entityType, TId entityId);

        IIdentifiableEntity<TId> Update(Type entityType, IIdentifiableEntity<TId> entity);

        IEnumerable<IIdentifiableEntity<TId>> GetCollectionWithCustomWhere(Type entityType, string customWhere);
    }
}
