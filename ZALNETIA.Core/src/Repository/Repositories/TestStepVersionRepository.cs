using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// Test Step Version Data Repository
    /// </summary>
    public class TestStepVersionRepository : DataRepositoryBaseWithMapping<TestStepVersion, ViewTestStepsVersionHistory, TableTestStepsVersionHistory, int>, ITestStepVersionRepository 
    {
        #region [Constructor]

        /// <summary>
        /// Creates an instance of <see cref="TestStepVersionRepository"/>.
        /// </summary>
        public TestStepVersionRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache) { }

        #endregion [Constructor]
    }
}
