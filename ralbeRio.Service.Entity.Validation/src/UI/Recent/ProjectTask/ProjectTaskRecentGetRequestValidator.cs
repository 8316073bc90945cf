using ralbeRio.Service.Entity.UI.Recent.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Recent.ProjectTask
{
	/// <summary>
	/// Validator for <see cref="ProjectTaskRecentGetRequest"/>
	/// </summary>
	public class ProjectTaskRecentGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectTaskRecentGetRequest>
	{
	}
}
