/*
 * Put requests apply the base department and id checks. Only a non-empty Groups list has every
 * element validated by UserSecurityGroupValidator.
 */
using System.Linq;
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.UserSecurityGroup;

namespace AlmeVia.Service.Entity.Validation.UserSecurityGroup
{
	public class RequestUserSecurityGroupPutValidator : RequestUserSecurityGroupBaseValidator<RequestUserSecurityGroupPut>
	{
		public RequestUserSecurityGroupPutValidator()
		{
			When(request => request.Groups.Any(), () =>
			{
				RuleFor(request => request.Groups).SetCollectionValidator(new UserSecurityGroupValidator());
			});
		}
	}
}
