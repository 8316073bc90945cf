namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity.DbModels;

    /// <summary>
    /// Provides CRUD access to tasks.
    /// </summary>
    public class TaskRepository : DataRepositoryBaseWithMapping<ProjectTask, ViewTask, TableTask, int>,
                                  ITaskRepository
    {
        /// <summary>Initializes a new instance of the <see cref="TaskRepository"/> class.</summary>
        /// <param name="connectionProvider">The connection provider.</param>
        /// <param name="mapper">The domain mapper.</param>
        /// <param name="qacRepositoryCache">The qac repository cache.</param>
        public TaskRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
