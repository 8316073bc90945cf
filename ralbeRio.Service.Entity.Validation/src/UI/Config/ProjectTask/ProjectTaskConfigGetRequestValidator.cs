/*
 * Validates project task config fetch requests with only the project-specific base rules; no rules
 * are added.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.ProjectTask
{
    public class ProjectTaskConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.ProjectTask.ProjectTaskConfigGetRequest>
    {
        public ProjectTaskConfigGetRequestValidator() : base()
        {

        }
    }
}
