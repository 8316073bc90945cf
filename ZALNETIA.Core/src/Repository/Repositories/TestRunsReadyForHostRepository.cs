/*
 * Reads TestRun records from the ViewTestRunsReadyForHost view model through the int-keyed mapped
 * base. Here that base receives only a domain type and a view type, with no table type, and
 * nothing else is declared.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class TestRunsReadyForHostRepository : DataRepositoryBaseWithIntIdWithMapping<TestRun, ViewTestRunsReadyForHost>, ITestRunsReadyForHostRepository
    {
        public TestRunsReadyForHostRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
        }
    }
}
