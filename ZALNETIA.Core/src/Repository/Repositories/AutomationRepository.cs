/*
 * Exposes automation records through the generic int-keyed mapped repository, which is
 * parameterised with a view model and a table model. It adds no behaviour of its own.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class AutomationRepository : DataRepositoryBaseWithMapping<Automation, ViewTestAutomation, TableTestAutomation, int>, IAutomationRepository
    {
        public AutomationRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
