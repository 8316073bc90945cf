/*
 * Maps rows of the deleted functional specs table to Requirement objects keyed by int. Apart from
 * forwarding its dependencies to the mapped base, the class declares nothing, so all operations
 * are inherited.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DeletedRequirementsRepository : DataRepositoryBaseWithMapping<Requirement, TableFunctionalSpecsDeleted, int>, IDeletedRequirementsRepository
    {
        public DeletedRequirementsRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
