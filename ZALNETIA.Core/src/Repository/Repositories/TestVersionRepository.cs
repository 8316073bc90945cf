using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// Test Version Data Repository
    /// </summary>
    public class TestVersionRepository : DataRepositoryBaseWithMapping<TestVersion, ViewTestVersionHistory, TableTestVersionHistory, int>, ITestVersionRepository
    {
        #region [Constructor]

        /// <summary>
        /// Creates an instance of <see cref="TestVersionRepository"/>.
        /// </summary>
        public TestVersionRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache) { }

        #endregion [Constructor]
    }
}
