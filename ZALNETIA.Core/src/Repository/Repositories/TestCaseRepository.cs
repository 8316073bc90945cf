/*
 * Exposes test cases through the int-keyed mapped repository base, which takes the domain, view
 * and table types. The class adds nothing beyond passing its connection, mapper and cache
 * dependencies up.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class TestCaseRepository : DataRepositoryBaseWithIntIdWithMapping<TestCase,ViewTestCase,TableTestCase>, ITestCaseRepository
    {
        public TestCaseRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
        }
    }
}
