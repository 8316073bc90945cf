/*
 * Gives access to AgileTaskAdHoc items backed by ViewTasksAdHoc with int keys; NullType<int> fills
 * the third type argument, where table-backed repositories such as AlertRepository pass a table
 * model, and the constructor only forwards dependencies.
 */
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    /// <summary>
    /// Agile task repository, that gets the data from ViewTasksAdHoc db view.
    /// </summary>
    public class AgileTaskRepository : DataRepositoryBaseWithMapping<AgileTaskAdHoc, ViewTasksAdHoc, NullType<int>, int>, IAgileTaskRepository
    {
        public AgileTaskRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
