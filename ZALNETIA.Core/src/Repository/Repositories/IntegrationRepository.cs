/*
 * Guid-keyed repository for Integration objects built on the generic base with ViewIntegration and
 * TableIntegration. Its one change is that Add makes sure a new entity has an id before it is
 * inserted.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class IntegrationRepository : DataRepositoryBaseWithMapping<Integration, ViewIntegration, TableIntegration, Guid>,
                                             IIntegrationRepository
    {
        public IntegrationRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }

        /// <summary>
        /// An empty Guid is replaced with a fresh one on the passed entity itself, so the caller
        /// sees the new id too. A non-empty id is kept unchanged.
        /// </summary>
        public override Integration Add(Integration entity)
        {
            if (entity.Id == Guid.Empty)
            {
                entity.Id = Guid.NewGuid();
            }
            return base.Add(entity);
        }
    }
}
