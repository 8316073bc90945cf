/*
 * Gives access to SharedChart items read through ViewSharedChart, with TableSharedChart as the
 * table model and int keys; the constructor only forwards its dependencies to the mapping base.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Repository.Entity;

namespace ZALNETIA.Core.Repository.Repositories
{
#pragma warning disable 1591
    public class SharedChartRepository : DataRepositoryBaseWithMapping<SharedChart, ViewSharedChart, TableSharedChart, int>, ISharedChartRepository
    {
        public SharedChartRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider,mapper, qacRepositoryCache)
        {
        }
    }
}
