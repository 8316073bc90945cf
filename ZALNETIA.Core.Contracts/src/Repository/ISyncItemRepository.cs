/*
 * One SyncItem collection read in which the filter and paging have no defaults, so both must be
 * passed.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ISyncItemRepository : IDataRepository
    {
        IEnumerable<SyncItem> GetCollection(Expression<Func<SyncItem, bool>> expression, IPagingParams paging);
    }
}
