/*
 * Repository for EscalationRuleAction objects keyed by int. It adds nothing to the generic base,
 * which gets ViewEscalationRuleAction and TableEscalationRuleAction as its second and third type
 * arguments.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class EscalationRuleActionRepository : DataRepositoryBaseWithMapping<EscalationRuleAction, ViewEscalationRuleAction, TableEscalationRuleAction, int>,
                                        IEscalationRuleActionRepository
    {
        /// <summary>
        /// All three dependencies are only passed on to the base constructor.
        /// </summary>
        public EscalationRuleActionRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }

    }
}
