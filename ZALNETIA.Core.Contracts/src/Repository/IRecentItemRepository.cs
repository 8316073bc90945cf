/*
 * Returns RecentItem sequences for a user and project, either per EntityCode or per list manager
 * id. Each form has a Created variant that adds an int limit.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IRecentItemRepository : IDataRepository
    {
        IEnumerable<RecentItem> GetRecentItems(EntityCode entityCode, int userId, int projId);

        IEnumerable<RecentItem> GetRecentCreatedItems(EntityCode entityCode, int userId, int projId, int limit);

        IEnumerable<RecentItem> GetRecentLists(int listManagerId, int userId, int projId);

        IEnumerable<RecentItem> GetRecentCreatedLists(int listManagerId, int userId, int projId, int limit);
    }
}
