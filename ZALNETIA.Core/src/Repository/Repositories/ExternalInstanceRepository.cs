namespace ZALNETIA.Core.Repository.Repositories
{
    using ZALNETIA.Common.Domain.Connector;
    using ZALNETIA.Core.Contracts.Caching;
    using ZALNETIA.Core.Contracts.Repository;
    using ZALNETIA.Core.Repository.Entity.DbModels;

    /// <summary>
    /// The external Instance repository.
    /// </summary>
    public class ExternalInstanceRepository : DataRepositoryBaseWithMapping<ExternalInstance, TableItgInstance, TableItgInstance, System.Guid>, IExternalInstanceRepository
    {
        /// <summary>
        /// Inits an instance of <see cref="ExternalInstanceRepository"/>.
        /// </summary>
        /// <param name="connectionProvider">
        /// The connection Provider.
        /// </param>
        /// <param name="mapper">
        /// The mapper.
        /// </param>
        /// <param name="qacRepositoryCache">QAC Repository cache instance</param>
        public ExternalInstanceRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) 
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
