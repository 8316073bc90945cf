/*
 * Gives access to test run results solely through the int-keyed mapped repository base, which maps
 * among domain, view and table types; the class declares nothing besides its constructor.
 */
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Repository.Repositories
{
   public class TestRunResultRepository:DataRepositoryBaseWithMapping<TestRunResult,ViewTestRunResult, TableTestRunResult,int>, ITestRunResultRepository
    {
        public TestRunResultRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
        }
    }
}
