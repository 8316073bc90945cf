/*
 * Implements IViewTestSetStatsByReleaseRepository purely by inheritance: the base receives the
 * domain type, the matching database model and int as the key type.
 */
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ViewTestSetStatsByReleaseRepository : DataRepositoryBaseWithMapping<ViewTestSetStatsByRelease, ZALNETIA.Core.Repository.Entity.DbModels.ViewTestSetStatsByRelease, int>, IViewTestSetStatsByReleaseRepository
    {
        /// <summary>
        /// Only hands its dependencies to the base.
        /// </summary>
        public ViewTestSetStatsByReleaseRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
