/*
 * Stores test configurations entirely through the int-keyed mapped repository base, which maps
 * between the domain type, its view model and its table model; only the constructor is defined
 * here.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class TestConfigurationRepository : DataRepositoryBaseWithMapping<TestConfiguration, ViewTestConfiguration, TableTestConfiguration,int>, ITestConfigurationRepository
    {
        public TestConfigurationRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
        }
    }
}
