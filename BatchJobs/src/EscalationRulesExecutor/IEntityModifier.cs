/*
 * Contract for applying escalation rule actions to an untyped entity using project field metadata,
 * and for recording the last rule that escalated an entity.
 */
using System.Collections.Generic;

using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;

namespace BatchJobs.EscalationRulesExecutor
{
	public interface IEntityModifier
	{
		bool TryModify(object entity, List<EscalationRuleAction> ruleActions, IEnumerable<Metadata> projectFields);

		void WriteLastEscalation(IHasEscalationRule entity, int ruleId, string ruleTitle);
	}
}
