namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity.DbModels;

    /// <summary>
    ///     Provides CRUD access to reports.
    /// </summary>
    public class ReportsRepository : DataRepositoryBaseWithMapping<Report, TableReport, int>, IReportsRepository
    {
        /// <summary>Initializes a new instance of the <see cref="ReportsRepository" /> class.</summary>
        /// <param name="connectionProvider">The connection provider.</param>
        /// <param name="mapper">The domain mapper.</param>
        /// <param name="qacRepositoryCache">The QAC repository cache.</param>
        public ReportsRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
