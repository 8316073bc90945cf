/*
 * Repository for ViewTestStatsByRelease, with all behaviour coming from the shared mapping base it
 * is typed on, with an int key.
 */
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ViewTestStatsByReleaseRepository : DataRepositoryBaseWithMapping<ViewTestStatsByRelease, ZALNETIA.Core.Repository.Entity.DbModels.ViewTestStatsByRelease, int>, IViewTestStatsByReleaseRepository
    {
        /// <summary>
        /// Dependencies pass straight through to the base constructor.
        /// </summary>
        public ViewTestStatsByReleaseRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
