using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// View AlertsByUserProj repository
    /// </summary>
    public class ViewAlertsByUserProjRepository : DataRepositoryBaseWithMapping<ViewAlertsByUserProj, global::ZALNETIA.Core.Repository.Entity.DbModels.ViewAlertsByUserProj, int>, IViewAlertsByUserProjRepository
    {
        #region [Constructor]

        /// <summary>
        /// Creates an instance of <see cref="ViewAlertsByUserProjRepository"/>.
        /// </summary>
        public ViewAlertsByUserProjRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache) { }

        #endregion [Constructor]
    }
}
