/*
 * Gives access to TestRunAdHoc items over ViewTestRunsAdHoc keyed by int, using the base variant
 * with a single database model type rather than separate view and table types; the constructor
 * only forwards dependencies.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Repository.Entity;

namespace ZALNETIA.Core.Repository.Repositories
{
#pragma warning disable 1591
    public class TestRunsAdHocRepository : DataRepositoryBaseWithMapping<TestRunAdHoc, ViewTestRunsAdHoc, int>, ITestRunsAdHocRepository
    {
        public TestRunsAdHocRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
