/*
 * Adds no rules of its own; delete requests are checked only by the inherited base validator.
 */
using ralbeRio.Service.Entity.UI.Project.Person;

namespace ralbeRio.Service.Entity.Validation.UI.Project.Person
{
	public class ProjectPersonDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectPersonDeleteRequest>
	{
	}
}
