/*
 * Read-side repository for project plans that uses only a domain and a view model, with no table
 * model and no members beyond the constructor.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ProjectPlanRepository : DataRepositoryBaseWithIntIdWithMapping<ProjectPlan, ViewProjectPlan>, IProjectPlanRepository
    {
        public ProjectPlanRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
	    {
            
        }
    }
}
