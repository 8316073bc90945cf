namespace ZALNETIA.Core.Repository.Repositories
{
    using Guid = System.Guid;
    using Common.Domain;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity.DbModels;

    /// <summary>
    ///     Provides CRUD access to requirements history.
    /// </summary>
    public class RequirementsHistoryRepository : DataRepositoryBaseWithMapping
                                                 <RequirementsHistory, ViewFunctionalSpecsHistory, TableFunctionalSpecsHistory, Guid>,
                                                 IRequirementsHistoryRepository
    {
        /// <summary>Initializes a new instance of the <see cref="RequirementsHistoryRepository" /> class.</summary>
        /// <param name="connectionProvider">The connection provider.</param>
        /// <param name="mapper">The domain mapper.</param>
        /// <param name="qacRepositoryCache">The QAC repository cache.</param>
        public RequirementsHistoryRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
