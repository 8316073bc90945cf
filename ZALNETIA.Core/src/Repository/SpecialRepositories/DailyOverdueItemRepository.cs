/*
 * Reads overdue items for one user and application code, split into items assigned to the user and
 * items the user owns, each through its own stored procedure wrapper.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class DailyOverdueItemRepository : IDailyOverdueItemRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public DailyOverdueItemRepository(IConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        public IEnumerable<DailyOverdueItem> GetDailyOverdueItemsAssignedToYou(int userId, string appCode)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                // The wrapper takes appCode first, the reverse of this method's parameter order;
                // because the types differ, swapping them would not compile.
                return con.SpGetDailyOverdueItemsAssignedToYou(appCode, userId).ExecuteReturnList<DailyOverdueItem>();
            }
        }

        public IEnumerable<DailyOverdueItem> GetDailyOverdueItemsOwnedByYou(int userId, string appCode)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                return con.SpGetDailyOverdueItemsOwnedByYou(appCode, userId).ExecuteReturnList<DailyOverdueItem>();
            }
        }
    }
}
