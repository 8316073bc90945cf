using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for escalation rule records, keyed by int.
    /// </summary>
    public interface IEscalationRuleRepository : IDataRepository<EscalationRule, int>
    {
    }
}
