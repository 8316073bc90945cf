/*
 * Stores workflows under integer keys, taking all of its behaviour from the mapping base class
 * between the domain type and the table type.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// Repository for workflows, with integer keys.
    /// </summary>
    public class WorkflowRepository : DataRepositoryBaseWithMapping<Workflow, TableWorkflow, int>, IWorkflowRepository
    {
        /// <summary>
        /// Hands its connection provider, mapper and cache straight to the base constructor and
        /// keeps no copies of its own.
        /// </summary>
        public WorkflowRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
