/*
 * Repository for IntegrationType objects keyed by Guid. It has no members of its own and relies
 * wholly on the generic base with TableIntegrationType.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class IntegrationTypeRepository : DataRepositoryBaseWithMapping<IntegrationType, TableIntegrationType, Guid>,
                                        IIntegrationTypeRepository
    {
        /// <summary>
        /// The constructor only forwards its arguments to the base.
        /// </summary>
        public IntegrationTypeRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
