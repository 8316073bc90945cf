/*
 * Int-keyed repository for EscalationRule objects whose behaviour comes entirely from the generic
 * base. The base is given ViewEscalationRule and TableEscalationRule alongside the domain type.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class EscalationRuleRepository : DataRepositoryBaseWithMapping<EscalationRule, ViewEscalationRule, TableEscalationRule, int>,
                                        IEscalationRuleRepository
    {
        /// <summary>
        /// The constructor holds no state and only forwards its arguments to the base.
        /// </summary>
        public EscalationRuleRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
