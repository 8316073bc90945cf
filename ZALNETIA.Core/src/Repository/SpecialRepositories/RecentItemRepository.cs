/*
 * Reads a user's recent items within one project through four stored procedures. Two cover recent
 * items and recently created items of one entity type, and two do the same for entries of one list
 * identified by listManagerId. Each call uses its own read connection and maps rows to RecentItem.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class RecentItemRepository : IRecentItemRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public RecentItemRepository(IConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        public IEnumerable<RecentItem> GetRecentItems(EntityCode entityCode, int userId, int projId)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                // entityCode.ToString() sends the enum member's name as text, so renaming an
                // EntityCode member changes what the procedure receives.
                return con.SpGetRecentItems(entityCode.ToString(), userId, projId).ExecuteReturnList<RecentItem>();
            }
        }

        public IEnumerable<RecentItem> GetRecentCreatedItems(EntityCode entityCode, int userId, int projId, int limit)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                // limit is passed through to the procedure unchanged.
                return con.SpGetRecentlyCreatedItems(entityCode.ToString(), userId, projId, limit).ExecuteReturnList<RecentItem>();
            }
        }

        public IEnumerable<RecentItem> GetRecentLists(int listManagerId, int userId, int projId)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                // Lists are identified by listManagerId rather than by an entity code, so these
                // list methods send an int instead of an enum name.
                return con.SpGetRecentListItems(listManagerId, userId, projId).ExecuteReturnList<RecentItem>();
            }
        }

        public IEnumerable<RecentItem> GetRecentCreatedLists(int listManagerId, int userId, int projId, int limit)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                return con.SpGetRecentlyCreatedListItems(listManagerId, userId, projId, limit).ExecuteReturnList<RecentItem>();
            }
        }
    }
}
