/*
 * Group listing requests add paging checks to the base id rules. Limit and Offset may be left
 * unset, but a supplied value must be zero or greater, so an Offset of -1 fails.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.UserSecurityGroup;

namespace AlmeVia.Service.Entity.Validation.UserSecurityGroup
{
	public class RequestUserSecurityGroupValidator : RequestUserSecurityGroupBaseValidator<RequestUserSecurityGroup>
	{
		public RequestUserSecurityGroupValidator()
		{
			RuleFor(x => x.Limit).GreaterThanOrEqualTo(0).When(x => x.Limit.HasValue, ApplyConditionTo.AllValidators);

			RuleFor(x => x.Offset).GreaterThanOrEqualTo(0).When(x => x.Offset.HasValue, ApplyConditionTo.AllValidators);
		}
	}
}
