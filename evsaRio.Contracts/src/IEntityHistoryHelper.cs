/*
 * Produces ItemHistory records in two ways. One returns the updated fields for an entity type
 * under an action guid. The other renders every field of one entity as history, through a generic
 * overload limited to dated identifiable entities or a non-generic one.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using evsaRio.Models;

namespace evsaRio.Contracts
{
    public interface IEntityHistoryHelper
    {
        IEnumerable<ItemHistory> GetUpdatedFieldsHistory(Type entityType, Guid actionGuid);

        IEnumerable<ItemHistory> GetAllFieldsAsHistory<TEntity>(TEntity entity) where TEntity : IEntity, IIdentifiableEntity<int>, IHasDateCreated;
        IEnumerable<ItemHistory> GetAllFieldsAsHistory(IIdentifiableEntity<int> entity);
    }
}
