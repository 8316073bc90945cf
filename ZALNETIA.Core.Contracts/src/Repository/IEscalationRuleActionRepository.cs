using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for escalation rule action records, keyed by int.
    /// </summary>
    public interface IEscalationRuleActionRepository : IDataRepository<EscalationRuleAction, int>
    {
    }
}
