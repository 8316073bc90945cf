/*
 * Gives ViewReportScheduler an int-keyed repository by inheriting the shared mapping base, whose
 * type arguments pair the database model with the domain view type of the same name.
 */
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ViewReportSchedulerRepository : DataRepositoryBaseWithMapping<ViewReportScheduler, ZALNETIA.Core.Repository.Entity.DbModels.ViewReportScheduler, int>, IViewReportSchedulerRepository
    {
        /// <summary>
        /// Hands all three dependencies to the base unchanged.
        /// </summary>
        public ViewReportSchedulerRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
