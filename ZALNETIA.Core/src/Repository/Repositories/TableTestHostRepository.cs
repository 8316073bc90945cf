/*
 * Gives CRUD access to test hosts through the shared mapping base class, and adds one write that
 * records a host's activity status through the SpUpdateHostActivity stored-procedure call.
 */
namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity.DbModels;
    using StoredProcedures;

    public class TableTestHostRepository : DataRepositoryBaseWithMapping<TestHost, TableTestHost, int>, ITableTestHostRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public TableTestHostRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        public void UpdateActivityStatus(int hostId, string status)
        {
            // The write connection is disposed after the single non-query. The status string is
            // passed through as given, with no checks here.
            using (var db = _connectionProvider.GetWriteConnection())
                db.SpUpdateHostActivity(hostId, status).Statement.ExecuteNonQuery();
        }
    }
}
