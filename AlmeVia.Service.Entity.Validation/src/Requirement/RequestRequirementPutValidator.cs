/*
 * Validates a full requirement replacement on top of the shared write rules.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Requirements;

namespace AlmeVia.Service.Entity.Validation.Requirement
{
	class RequestRequirementPutValidator : RequirementWriteValidator<RequestRequirementPut>
	{
		public RequestRequirementPutValidator()
		{
			// Id 0 fails but OwnerUserId 0 passes, and the owner is checked even when unset.
			RuleFor(x => x.Id).GreaterThan(0);
			RuleFor(t => t.OwnerUserId).GreaterThanOrEqualTo(0);
		}
	}
}
