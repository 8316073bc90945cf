/*
 * Checks a list request's paging values: Limit and Offset are optional, and each is checked only
 * when it was supplied.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Requirements;

namespace AlmeVia.Service.Entity.Validation.Requirement
{
	
	class RequestRequirementAllValidator : ProjectSpecificDtoRequestBaseValidator<RequestRequirementsAll>
	{
		public RequestRequirementAllValidator()
		{
			// Zero passes for both, so Limit 0 is valid; a null value skips the rule.
			RuleFor(t => t.Limit)
				.GreaterThanOrEqualTo(0)
				.When(t => t.Limit.HasValue);
			RuleFor(t => t.Offset)
				.GreaterThanOrEqualTo(0)
				.When(t => t.Offset.HasValue);
		}
	}
}
