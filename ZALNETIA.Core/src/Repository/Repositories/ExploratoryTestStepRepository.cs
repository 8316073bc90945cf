/*
 * Gives typed access to exploratory test steps purely through the mapped repository base and
 * declares only a constructor. An IExploratoryTestStepRepository is what ExploratoryTestRepository
 * queries for a test's steps.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ExploratoryTestStepRepository : DataRepositoryBaseWithMapping<ExploratoryTestStep, ViewExploratoryTestStep, TableExploratoryTestStep, int>, IExploratoryTestStepRepository
    {
        public ExploratoryTestStepRepository(IConnectionProvider connectionProvider, IDomainMapper mapper,
            IQacRepositoryCache zalnetiaRepositoryCache) : base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
        }
    }
}
