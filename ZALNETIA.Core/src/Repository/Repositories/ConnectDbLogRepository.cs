/*
 * Exposes connector log records through the generic Guid-keyed mapped repository, which is
 * parameterised with a view model and a table model. It adds no behaviour beyond passing its
 * dependencies to the base class.
 */
using System;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ConnectDbLogRepository : DataRepositoryBaseWithMapping<ConnectDbLog, ViewItgLog, TableItgLog, Guid>, IConnectDbLogRepository
    {
        public ConnectDbLogRepository(IConnectionProvider connectionProvider, IDomainMapper mapper,IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper,qacRepositoryCache)
        {
        }
    }
}
