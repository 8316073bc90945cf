/*
 * Reads daily summary rows for one user and application code. Defects, functional specs and test
 * cases each have their own stored procedure, and all three map to the same DailySummary type, so
 * callers can treat them alike.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class DailySummaryRepository : IDailySummaryRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public DailySummaryRepository(IConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        public IEnumerable<DailySummary> GetAgDailySummaryDefects(int userId, string appCode)
        {
            // Each method opens its own read connection and builds the full list before the
            // connection is disposed, so fetching all three summaries uses three separate
            // connections.
            using (var con = _connectionProvider.GetReadConnection())
            {
                return con.SpGetAgDailySummaryDefects(userId, appCode).ExecuteReturnList<DailySummary>();
            }
        }

        public IEnumerable<DailySummary> GetAgDailySummaryFunctionalSpecs(int userId, string appCode)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                return con.SpGetAgDailySummaryFunctionalSpecs(userId, appCode).ExecuteReturnList<DailySummary>();
            }
        }


        public IEnumerable<DailySummary> GetAgDailySummaryTestCases(int userId, string appCode)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                return con.SpGetAgDailySummaryTestCases(userId, appCode).ExecuteReturnList<DailySummary>();
            }
        }
    }
}
