using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager of the history records kept for TEntity; each record's FKId holds the id of the
    /// entity it belongs to.
    /// </summary>
    public interface IHistoryManager<THistEntity, TEntity> : IManagerContract<THistEntity, Guid>
        where THistEntity : class, IHistoryEntity<TEntity>, IIdentifiableEntity<Guid>, new()
        where TEntity : class
    {
    }
}
