/*
 * Forwards recent-item queries to the repository given at construction. Every argument passes
 * through unchanged, and the repository's result comes back as is, with no caching or filtering
 * here.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System.Collections.Generic;

namespace ZALNETIA.Core.Manager
{
    public class RecentItemManager : IRecentItemManager
    {
        private readonly IRecentItemRepository _recentItemRepository;

        public RecentItemManager(IRecentItemRepository recentItemRepository)
        {
            _recentItemRepository = recentItemRepository;
        }

        /// <summary>
        /// Item queries are keyed by an EntityCode, while the list queries below take a
        /// listManagerId instead.
        /// </summary>
        public IEnumerable<RecentItem> GetRecentItems(EntityCode entityCode, int userId, int projId)
        {
            return _recentItemRepository.GetRecentItems(entityCode, userId, projId);
        }

        /// <summary>
        /// The limit goes to the repository as given; no range check happens in this class.
        /// </summary>
        public IEnumerable<RecentItem> GetRecentCreatedItems(EntityCode entityCode, int userId, int projId, int limit)
        {
            return _recentItemRepository.GetRecentCreatedItems(entityCode, userId, projId, limit);
        }

        public IEnumerable<RecentItem> GetRecentLists(int listManagerId, int userId, int projId)
        {
            return _recentItemRepository.GetRecentLists(listManagerId, userId, projId);
        }

        public IEnumerable<RecentItem> GetRecentCreatedLists(int listManagerId, int userId, int projId, int limit)
        {
            return _recentItemRepository.GetRecentCreatedLists(listManagerId, userId, projId, limit);
        }
    }
}
