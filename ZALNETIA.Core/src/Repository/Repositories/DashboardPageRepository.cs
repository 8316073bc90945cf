/*
 * Exposes DashboardPage records through the generic mapped repository base, using the
 * TableDashboardPage model with int keys, and adds no behavior beyond passing its dependencies to
 * that base.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DashboardPageRepository : DataRepositoryBaseWithMapping<DashboardPage, TableDashboardPage, int>, IDashboardPageRepository
    {
        public DashboardPageRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
