namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity.DbModels;
    using ServiceStack.OrmLite;
    using StoredProcedures;

    /// <summary>
    ///     Provides CRUD access to storage.
    /// </summary>
    public class StorageRepository : DataRepositoryBaseWithMapping<Storage, TableStorage, int>, IStorageRepository
    {
        /// <summary>The connection provider</summary>
        private readonly IConnectionProvider _connectionProvider;

        /// <summary>The domain mapper</summary>
        private readonly IDomainMapper _mapper;

        /// <summary>Initializes a new instance of the <see cref="StorageRepository" /> class.</summary>
        /// <param name="connectionProvider">The connection provider.</param>
        /// <param name="mapper">The domain mapper.</param>
        /// <param name="qacRepositoryCache">The QAC repository cache.</param>
        public StorageRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            // These fields hold the same values passed to the base; no member of this class reads
            // them.
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }
    }
}
