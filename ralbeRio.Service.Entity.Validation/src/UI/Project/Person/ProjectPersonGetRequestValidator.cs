/*
 * Adds no rules of its own; get requests are checked only by the inherited project-specific base
 * validator.
 */
using ralbeRio.Service.Entity.UI.Project.Person;

namespace ralbeRio.Service.Entity.Validation.UI.Project.Person
{
	public class ProjectPersonGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectPersonGetRequest>
	{
	}
}
