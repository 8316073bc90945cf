/*
 * Backs the IViewTaskRemindersRepository contract with the shared mapping base, typed on the
 * domain ViewTaskReminder, its database model counterpart and an int key.
 */
using ZALNETIA.Common.Domain.Views;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ViewTaskRemindersRepository : DataRepositoryBaseWithMapping<ViewTaskReminder, ZALNETIA.Core.Repository.Entity.DbModels.ViewTaskReminder, int>, IViewTaskRemindersRepository
    {
        /// <summary>
        /// All three dependencies go to the base unchanged.
        /// </summary>
        public ViewTaskRemindersRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
