/*
 * Serves ViewTestRunStatsByRelease data through the shared mapping repository base with an int
 * key, adding no members beyond the constructor.
 */
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ViewTestRunStatsByReleaseRepository : DataRepositoryBaseWithMapping<ViewTestRunStatsByRelease, ZALNETIA.Core.Repository.Entity.DbModels.ViewTestRunStatsByRelease, int>, IViewTestRunStatsByReleaseRepository
    {
        /// <summary>
        /// Forwards the connection provider, mapper and cache to the base as given.
        /// </summary>
        public ViewTestRunStatsByReleaseRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
