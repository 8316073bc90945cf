/*
 * Reads DailyOverdueItem rows for a user id and app code in two queries, told apart by name: items
 * assigned to the user and items owned by them.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IDailyOverdueItemRepository : IDataRepository
    {
        IEnumerable<DailyOverdueItem> GetDailyOverdueItemsAssignedToYou(int userId, string appCode);
        IEnumerable<DailyOverdueItem> GetDailyOverdueItemsOwnedByYou(int userId, string appCode);
    }
}
