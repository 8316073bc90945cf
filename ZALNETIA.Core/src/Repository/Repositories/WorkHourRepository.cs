/*
 * Repository for WorkHour whose base takes four type arguments: the domain type, a ViewWorkHour
 * model, a TableWorkHour model and an int key.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class WorkHourRepository : DataRepositoryBaseWithMapping<WorkHour, ViewWorkHour, TableWorkHour, int>, IWorkHourRepository
    {
        /// <summary>
        /// Dependencies go unchanged to the base.
        /// </summary>
        public WorkHourRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
