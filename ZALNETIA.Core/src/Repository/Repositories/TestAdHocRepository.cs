namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain.Views;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity;
    using Entity.DbModels;

    /// <summary>
    ///     Provides CRUD access to <see cref="TestAdHoc" />s.
    /// </summary>
    public class TestAdHocRepository : DataRepositoryBaseWithMapping<TestAdHoc, ViewTestsAdHoc, NullType<int>, int>, ITestAdHocRepository
    {
        /// <summary>Initializes a new instance of the <see cref="TestAdHocRepository" /> class.</summary>
        /// <param name="connectionProvider">The connection provider.</param>
        /// <param name="mapper">The domain mapper.</param>
        /// <param name="qacRepositoryCache">The QAC repository cache.</param>
        public TestAdHocRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
