namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity.DbModels;

    /// <summary>
    ///     Provides CRUD access to requirements.
    /// </summary>
    public class RequirementRepository : DataRepositoryBaseWithMapping
                                         <Requirement, ViewFunctionalSpec, TableFunctionalSpec, int>,
                                         IRequirementRepository
    {
        /// <summary>Initializes a new instance of the <see cref="RequirementRepository" /> class.</summary>
        /// <param name="connectionProvider">The connection provider.</param>
        /// <param name="mapper">The domain mapper.</param>
        /// <param name="qacRepositoryCache">The QAC repository cache.</param>
        public RequirementRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
