/*
 * Patch requests keep the base positive-id checks. Each entry in Groups goes through
 * UserSecurityGroupValidator, but only when the list has at least one entry.
 */
using System.Linq;
using ServiceStack.FluentValidation;
using AlmeVia.Service.Entity.UserSecurityGroup;

namespace AlmeVia.Service.Entity.Validation.UserSecurityGroup
{
	public class RequestUserSecurityGroupPatchValidator : RequestUserSecurityGroupBaseValidator<RequestUserSecurityGroupPatch>
	{
		public RequestUserSecurityGroupPatchValidator()
		{
			When(request => request.Groups.Any(), () =>
			{
				RuleFor(request => request.Groups).SetCollectionValidator(new UserSecurityGroupValidator());
			});
		}
	}
}
