using System;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Two-type form of the repository contract: the view entity is used for both truncated and
    /// full reads, the table entity for writes.
    /// </summary>
    public interface IDataRepository<TViewEntity, in TTableEntity, in TId> : IDataRepository<TViewEntity, TViewEntity, TTableEntity, TId>
        where TViewEntity : class, IIdentifiableEntity<TId>, new()
        where TTableEntity : class, IIdentifiableEntity<TId>, new()
        where TId : IEquatable<TId>
    {
    }
}
