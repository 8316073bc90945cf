/*
 * Lists recent and recently created items or lists per user and project; unlike the other
 * managers, it does not extend the generic manager contract.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IRecentItemManager
    {
        IEnumerable<RecentItem> GetRecentItems(EntityCode entityCode, int userId, int projId);
        /// <summary>
        /// The created-item forms take a limit argument, which the plain forms lack.
        /// </summary>
        IEnumerable<RecentItem> GetRecentCreatedItems(EntityCode entityCode, int userId, int projId, int limit);
        IEnumerable<RecentItem> GetRecentLists(int listManagerId, int userId, int projId);
        IEnumerable<RecentItem> GetRecentCreatedLists(int listManagerId, int userId, int projId, int limit);
    }
}
