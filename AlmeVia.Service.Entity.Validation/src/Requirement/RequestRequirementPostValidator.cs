/*
 * Validates a requirement creation request; it adds no rules, so all checks come from
 * RequirementWriteValidator.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.Requirements;

namespace AlmeVia.Service.Entity.Validation.Requirement
{
	class RequestRequirementPostValidator : RequirementWriteValidator<RequestRequirementPost>
	{
		public RequestRequirementPostValidator()
		{
		}
	}
}
