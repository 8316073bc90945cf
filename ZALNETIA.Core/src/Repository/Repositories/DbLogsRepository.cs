/*
 * Provides mapped access to database log entries, read through a view model and written through a
 * table model, plus a purge that runs a stored procedure on its own write connection.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DbLogsRepository : DataRepositoryBaseWithMapping<DbLog, ViewDbLog, TableDbLog, int>, IDbLogRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        public DbLogsRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        public int RemoveOldDbLogs(int OlderThanInDays, int RowsToDelete)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                var qtr = StoredProcedures.StoredProcedures.SpRemoveOldDbLogs(db, OlderThanInDays, RowsToDelete, 0);
                // The procedure's RowsAffected value becomes the count of removed rows, with a
                // null value read as 0.
                return Convert.ToInt32(qtr.ExecuteReturnObject("RowsAffected") ?? 0);
            }
        }

    }
}
