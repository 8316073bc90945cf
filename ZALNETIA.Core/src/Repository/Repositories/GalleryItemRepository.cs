/*
 * Repository for GalleryItem objects keyed by int, with every operation inherited from the generic
 * base using TableGalleryItem as its database type.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class GalleryItemRepository : DataRepositoryBaseWithMapping<GalleryItem, TableGalleryItem, int>,
                                        IGalleryItemRepository
    {
        /// <summary>
        /// The constructor only passes its dependencies to the base.
        /// </summary>
        public GalleryItemRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
