/*
 * Reads test run items through the mapped repository base and offers two stored procedure writes,
 * one for a run item's status and one for a test's statistics. Each write uses its own write
 * connection, which is disposed after the call.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class TestRunItemRepository : DataRepositoryBaseWithMapping<TestRunItem, ViewTestRunItem, TableTestRunItem,int>, ITestRunItemsRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public TestRunItemRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        /// <summary>
        /// Passes the item id, status text, run time and acting user id to the procedure unchanged;
        /// the affected-row count is not used.
        /// </summary>
        public void SpUpdateTestRunItemStatus(int testRunItemId, string status, int runTime, int userId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spcmd = StoredProcedures.StoredProcedures.SpTestsUpdateRunItemStatus(conn, testRunItemId, status, runTime, userId);
                var spExec = spcmd.Statement.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Calls the same SpUpdateTestStats procedure as TestRepository.UpdateTestStats, but
        /// executes it through the Statement member rather than DbCommand.
        /// </summary>
        public void SpUpdateTestStats(int testId)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spExec = StoredProcedures.StoredProcedures.SpUpdateTestStats(conn, testId);
                var Exec = spExec.Statement.ExecuteNonQuery();
            }
        }
    }
}
