/*
 * Runs time-in-status update stored procedures on write connections, on top of the mapping base
 * over TableTimeInStatusDuration keyed by Guid. The batch method chooses between doing nothing,
 * calling the single-entity procedure and calling a procedure that takes a comma-separated id
 * list.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;
using System.Data;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Repository.Entity;

namespace ZALNETIA.Core.Repository.Repositories
{
    #pragma warning disable 1591
    public class TimeInStatusDurationRepository : DataRepositoryBaseWithMapping<TimeInStatusDuration, TableTimeInStatusDuration, Guid>, ITimeInStatusDurationRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public TimeInStatusDurationRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider,mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }
        public void UpdateTimeInStatusByEntityId(int projectId,int entityType, int entityId)
        {
            using (IDbConnection conn = _connectionProvider.GetWriteConnection())
            {
                StoredProcedures.StoredProcedures.SpUpdateTimeInStatusByEntityId(conn, projectId, entityType, entityId).DbCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// ids must be non-null because Count is read first; an empty list returns without opening
        /// a connection.
        /// </summary>
        public void UpdateTimeInStatusByIds(int projectId, int entityType,List<int> ids)
        {
            if (ids.Count == 0)
                return;
            // A single id reuses the per-entity procedure, so ids [42] runs the same call as
            // UpdateTimeInStatusByEntityId(projectId, entityType, 42).
            if (ids.Count == 1)
            {
                UpdateTimeInStatusByEntityId(projectId, entityType, ids[0]);
                return;
            }
            // Longer lists are sent as one string, so [4, 8, 15] becomes "4,8,15" in a single
            // procedure call.
            var str = string.Join(",", ids);
            using (IDbConnection conn = _connectionProvider.GetWriteConnection())
            {
                StoredProcedures.StoredProcedures.SpUpdateTimeInStatusByIds(conn, projectId, entityType, str).DbCommand.ExecuteNonQuery();
            }
        }
    }

}
