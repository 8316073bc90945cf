using ServiceStack.OrmLite;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// Test Schedule Data Repository
    /// </summary>
    public class TestScheduleRepository : DataRepositoryBaseWithIntIdWithMapping<TestSchedule, ViewTestSchedule, TableTestSchedule>, ITestScheduleRepository
    {
        #region [Constructor]

        /// <summary>
        /// Creates an instance of <see cref="TestScheduleRepository"/>.
        /// </summary>
        public TestScheduleRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, Contracts.Caching.IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache) { }

        #endregion [Constructor]
    }
}
