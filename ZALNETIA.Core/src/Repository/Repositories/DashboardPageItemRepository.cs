/*
 * Exposes int-keyed DashboardPageItem records through the shared mapping repository base, passing
 * along the connection provider, mapper and cache. It adds no behaviour of its own.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DashboardPageItemRepository : DataRepositoryBaseWithMapping<DashboardPageItem, TableDashboardPageItem, int>, IDashboardPageItemRepository
    {
        public DashboardPageItemRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
        }
    }
}
