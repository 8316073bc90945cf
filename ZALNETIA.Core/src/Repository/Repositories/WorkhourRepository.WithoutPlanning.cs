namespace ZALNETIA.Core.Repository.Repositories
{
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Caching;
    using ZALNETIA.Core.Contracts.Repository;
    using ZALNETIA.Core.Repository.Entity.DbModels;

    /// <summary>
    /// Workhour <see cref="Workhour"/> repository.
    /// </summary>
    public class WorkhourRepository :
        DataRepositoryBaseWithMapping<Workhour, ViewWorkHour, TableWorkHour, int>,
        IWorkhourRepository
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connectionProvider">
        /// The connection Provider.
        /// </param>
        /// <param name="mapper">
        /// The mapper.
        /// </param>
        /// <param name="qacRepositoryCache">QAC Repository cache instance</param>
        public WorkhourRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
