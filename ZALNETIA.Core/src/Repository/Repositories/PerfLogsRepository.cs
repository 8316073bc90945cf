/*
 * Repository for performance log records with int ids, using `TablePerfLog` as both the read type
 * and the write type. It stores the connection provider and mapper, and all operations come from
 * the base class.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class PerfLogsRepository : DataRepositoryBaseWithIntIdWithMapping<PerfLogs, TablePerfLog, TablePerfLog>, IPerfLogsRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public PerfLogsRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }
    }
}
