/*
 * Exposes sync items through a single paged query that passes the caller's filter expression and
 * paging parameters unchanged to the sync item repository, with no base manager or post-processing
 * in between.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager
{
    public class SyncItemManager : ISyncItemManager
    {
        private readonly ISyncItemRepository _syncItemRepository;

        public SyncItemManager(ISyncItemRepository syncItemRepository)
        {
            _syncItemRepository = syncItemRepository;
        }

        public IEnumerable<SyncItem> GetCollection(Expression<Func<SyncItem, bool>> expression, IPagingParams paging)
        {
            return _syncItemRepository.GetCollection(expression, paging);
        }
    }
}
