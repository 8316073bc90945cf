namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity.DbModels;
    using ServiceStack.OrmLite;
    using StoredProcedures;
    using ZALNETIA.Common.Contracts;
    using System;

    /// <summary>
    ///     Provides CRUD access to daily stats.
    /// </summary>
    public class StatsDailyRepository : DataRepositoryBaseWithMapping<StatsDaily, ViewStatsDaily, TableStatsDaily, int>, IStatsDailyRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="StatsDailyRepository" /> class.
        /// </summary>
        /// <param name="connectionProvider">The connection provider.</param>
        /// <param name="mapper">The domain mapper.</param>
        /// <param name="qacRepositoryCache">The QAC repository cache.</param>
        public StatsDailyRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }
        public void CreateDailyStats()
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                // The procedure builds the daily stats itself; nothing is returned or mapped here.
                db.SpCreateDailyStats().DbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the number of rows the procedure reports as removed.
        /// </summary>
        public int RemoveOldStatsDaily(int OlderThanInDays, int RowsToDelete)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                // Convert to handle nulls as 0s instead of crashing
                return Convert.ToInt32(db.SpRemoveOldStatsDaily(OlderThanInDays, RowsToDelete, 0)
                    .ExecuteReturnObject("RowsAffected") ?? 0);
            }
        }
    }
}
