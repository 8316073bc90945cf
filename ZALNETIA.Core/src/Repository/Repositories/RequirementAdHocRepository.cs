namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain.Views;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity;
    using Entity.DbModels;

    /// <summary>
    ///     Provides CRUD access to <see cref="RequirementAdHoc" />s.
    /// </summary>
    public class RequirementAdHocRepository : DataRepositoryBaseWithMapping
                                              <RequirementAdHoc, ViewFunctionalSpecsAdHoc, NullType<int>, int>,
                                              IRequirementAdHocRepository
    {
        /// <summary>Initializes a new instance of the <see cref="RequirementAdHocRepository" /> class.</summary>
        /// <param name="connectionProvider">The connection provider.</param>
        /// <param name="mapper">The domain mapper.</param>
        /// <param name="qacRepositoryCache">The QAC repository cache.</param>
        public RequirementAdHocRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
