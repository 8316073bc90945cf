using System;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Single-type form of the repository contract: one entity type serves as the truncated view,
    /// the full view and the table entity.
    /// </summary>
    public interface IDataRepository<TEntity, in TId> : IDataRepository<TEntity, TEntity, TEntity, TId>
        where TEntity : class, IIdentifiableEntity<TId>, new()
        where TId : IEquatable<TId>
    {
    }
}
