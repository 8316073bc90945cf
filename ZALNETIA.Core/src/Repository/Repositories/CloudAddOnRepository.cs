/*
 * Exposes connector cloud add-ons through the generic Guid-keyed mapped repository, with the same
 * table model given for both of its model parameters. It adds no behaviour of its own.
 */
using System;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class CloudAddOnRepository : DataRepositoryBaseWithMapping<CloudAddOn, TableItgCloudAddOn,TableItgCloudAddOn, Guid>, ICloudAddOnRepository
    {
        public CloudAddOnRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
