/*
 * Base rules shared by the user security group request validators: the department id and the
 * record id must both be above zero.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.UserSecurityGroup
{
	public class RequestUserSecurityGroupBaseValidator<T> : BaseValidator<T>, IDtoValidator where T : IDeptSpecificDto, IIdentifiableDto
	{
		public RequestUserSecurityGroupBaseValidator()
		{
			RuleFor(x => x.DeptId).GreaterThan(0);

			RuleFor(x => x.Id).GreaterThan(0);
		}
	}
}
