/*
 * Gives work-hour statistics by release a repository, inheriting everything from the shared
 * mapping base typed on ViewWorkHoursStatsByRelease in both domain and database forms, keyed by
 * int.
 */
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ViewWorkHoursStatsByReleaseRepository : DataRepositoryBaseWithMapping<ViewWorkHoursStatsByRelease, ZALNETIA.Core.Repository.Entity.DbModels.ViewWorkHoursStatsByRelease, int>, IViewWorkHoursStatsByReleaseRepository
    {
        /// <summary>
        /// Pure pass-through constructor.
        /// </summary>
        public ViewWorkHoursStatsByReleaseRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
