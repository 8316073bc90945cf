using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// View FunctionalSpecStatsByRelease repository
    /// </summary>
    public class ViewFunctionalSpecStatsByReleaseRepository : DataRepositoryBaseWithMapping<ViewFunctionalSpecStatsByRelease, Entity.DbModels.ViewFunctionalSpecStatsByRelease, int>, IViewFunctionalSpecStatsByReleaseRepository
    {
        #region [Constructor]

        /// <summary>
        /// Creates an instance of <see cref="ViewFunctionalSpecStatsByReleaseRepository"/>.
        /// </summary>
        public ViewFunctionalSpecStatsByReleaseRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache) { }

        #endregion [Constructor]
    }
}
