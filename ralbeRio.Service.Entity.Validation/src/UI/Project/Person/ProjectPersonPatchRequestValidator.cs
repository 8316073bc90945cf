/*
 * Adds one rule for the security group id on top of the checks inherited for patch requests.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Project.Person;

namespace ralbeRio.Service.Entity.Validation.UI.Project.Person
{
	public class ProjectPersonPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectPersonPatchRequest>
	{
		public ProjectPersonPatchRequestValidator()
		{
			// Zero and negative ids both fail.
			RuleFor(x => x.SecurityGroupId).GreaterThan(0);
		}
	}
}
