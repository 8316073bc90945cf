/*
 * Repository for releases whose behaviour comes from the mapping base class, with view and table
 * models and an int key.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ReleaseRepository : DataRepositoryBaseWithMapping<Release, ViewRelease, TableRelease, int>, IReleaseRepository
    {
        public ReleaseRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache) { }
    }
}
