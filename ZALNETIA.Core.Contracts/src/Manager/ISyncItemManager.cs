/*
 * Reads SyncItem records that match a predicate expression, with paging parameters passed
 * alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ISyncItemManager
    {
        IEnumerable<SyncItem> GetCollection(Expression<Func<SyncItem, bool>> expression, IPagingParams paging);
    }
}
