/*
 * Validates a single group entry: its project id must be positive, and its name must be non-blank
 * and 1 to 50 characters long.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;

namespace AlmeVia.Service.Entity.Validation.UserSecurityGroup
{
	public class UserSecurityGroupValidator : BaseValidator<Entity.UserSecurityGroup.UserSecurityGroup>, IDtoValidator
	{
		public UserSecurityGroupValidator()
		{
			RuleFor(x => x.ProjId).GreaterThan(0);

			// An empty name fails both this check and the length rule below, so it reports two
			// errors.
			RuleFor(x => x.GroupName).Must(NotNullOrWhitespace);
			RuleFor(x => x.GroupName).Length(1, 50);
		}
	}
}
