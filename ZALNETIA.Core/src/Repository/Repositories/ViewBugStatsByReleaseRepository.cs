using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// View BugStatsByRelease repository
    /// </summary>
    public class ViewBugStatsByReleaseRepository : DataRepositoryBaseWithMapping<ViewBugStatsByRelease, Entity.DbModels.ViewBugStatsByRelease, int>, IViewBugStatsByReleaseRepository
    {
        #region [Constructor]

        /// <summary>
        /// Creates an instance of <see cref="ViewBugStatsByReleaseRepository"/>.
        /// </summary>
        public ViewBugStatsByReleaseRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache) { }

        #endregion [Constructor]
    }
}
