/*
 * Reads test hosts through the mapped repository base and records a host's activity status through
 * a stored procedure on a short-lived write connection.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class TestHostRepository : DataRepositoryBaseWithMapping<TestHost, ViewTestHost, TableTestHost, int>, ITestHostRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        public TestHostRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        /// <summary>
        /// The status string goes to the procedure unchanged, the row-count result is not used, and
        /// the connection is disposed when the using block ends.
        /// </summary>
        public void UpdateActivityStatus(int hostId, string status)
        {
            using (var conn = _connectionProvider.GetWriteConnection())
            {
                var spUpdateActivity = StoredProcedures.StoredProcedures.SpUpdateHostActivity(conn, hostId, status);
                var Exec = spUpdateActivity.Statement.ExecuteNonQuery();
            }


        }
    }
}
