/*
 * Guid-keyed repository for IntegrationLink objects, which are stored as TableItgLinkedItem rows.
 * All of its behaviour comes from the generic base.
 */
using System;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class IntegrationLinkRepository : DataRepositoryBaseWithMapping<IntegrationLink, TableItgLinkedItem, Guid>,
                                             IIntegrationLinkRepository
    {
        /// <summary>
        /// No dependencies are kept here; all three go to the base.
        /// </summary>
        public IntegrationLinkRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
