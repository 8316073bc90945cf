/*
 * Manages connector records through the generic Guid-keyed mapped repository and adds three
 * updates. Each update runs one stored procedure as a non-query on a write connection it opens and
 * disposes within the call. The sync-time update takes only the connector id. The incoming and
 * outgoing updates also pass a sync id and a sync type.
 */
using System;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;
using System.Data;
using ZALNETIA.Core.Repository.StoredProcedures;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ConnectRepository : DataRepositoryBaseWithMapping<Connect, TableItgConnect,TableItgConnect, Guid>, IConnectRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public ConnectRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        /// <summary>
        /// None of the three updates reads a result, so a caller cannot tell from here whether any
        /// row changed.
        /// </summary>
        public void UpdateLastSyncTime(Guid? connectId)
        {
            using (IDbConnection connection = _connectionProvider.GetWriteConnection())
            {
                StoredProcedures.StoredProcedures.SpItgConnectUpdateLastSyncTime(connection, connectId).Statement.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Nullable arguments are passed straight to the procedure without checks, so the handling
        /// of a null id, sync id or type is left to the procedure.
        /// </summary>
        public void UpdateIncomingSyncData(Guid? connectId, Guid? incomingSyncId, int? incomingSyncType)
        {
            using (IDbConnection connection = _connectionProvider.GetWriteConnection())
            {
                StoredProcedures.StoredProcedures.SpItgConnectUpdateIncomingSyncData(connection, connectId,incomingSyncId,incomingSyncType).Statement.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// This mirrors the incoming update exactly but calls the outgoing procedure, so the two
        /// directions are recorded independently.
        /// </summary>
        public void UpdateOutgoingSyncData(Guid? connectId, Guid? outgoingSyncId, int? outgoingSyncType)
        {
            using (IDbConnection connection = _connectionProvider.GetWriteConnection())
            {
                StoredProcedures.StoredProcedures.SpItgConnectUpdateOutgoingSyncData(connection, connectId, outgoingSyncId, outgoingSyncType).Statement.ExecuteNonQuery();
            }
        }
    }
}
