/*
 * Guid-keyed repository for EntityLastUpdate objects that also runs one stored-procedure query.
 * The query uses a read connection and returns SpEntityLastUpdate rows as they come from the
 * procedure, without going through the domain mapper. The constructor keeps its own reference to
 * the connection provider because the query opens connections directly.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class EntityLastUpdateRepository : DataRepositoryBaseWithMapping<EntityLastUpdate, TableEntityLastUpdate, Guid>,
                                        IEntityLastUpdateRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public EntityLastUpdateRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        /// <summary>
        /// Each call opens its own read connection, which the using block disposes when the method
        /// returns.
        /// </summary>
        public IEnumerable<SpEntityLastUpdate> SpGetEntityLastUpdates(DateTimeOffset date)
        {
            using (var connection = _connectionProvider.GetReadConnection())
            {
                // The date goes to the procedure unchanged, and the result is returned from inside
                // the using block.
                return StoredProcedures.StoredProcedures.SpGetLastEntityUpdates(connection,date).ExecuteReturnList<SpEntityLastUpdate>();
            }
        }
    }
}
