/*
 * Ties ViewTitleForList domain objects to their database model through the shared repository base,
 * using an int key, under the IViewTitleForListsRepository contract.
 */
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ViewTitleForListsRepository : DataRepositoryBaseWithMapping<ViewTitleForList, ZALNETIA.Core.Repository.Entity.DbModels.ViewTitleForList, int>, IViewTitleForListsRepository
    {
        /// <summary>
        /// Nothing but a pass-through to the base.
        /// </summary>
        public ViewTitleForListsRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
