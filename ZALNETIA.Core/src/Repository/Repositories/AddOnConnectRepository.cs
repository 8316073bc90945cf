/*
 * Exposes AddOnConnect records through the shared mapping repository base, typed to
 * TableItgAddOnConnect rows keyed by Guid; the class only forwards its three dependencies to the
 * base constructor.
 */
using System;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
#pragma warning disable 1591

namespace ZALNETIA.Core.Repository.Repositories
{
    public class AddOnConnectRepository : DataRepositoryBaseWithMapping<AddOnConnect, TableItgAddOnConnect, Guid>, IAddOnConnectRepository
    {
        public AddOnConnectRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }

    }
}
