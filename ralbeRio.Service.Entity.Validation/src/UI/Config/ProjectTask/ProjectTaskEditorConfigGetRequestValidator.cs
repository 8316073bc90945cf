/*
 * Validates project task editor config fetch requests with only the inherited project-specific
 * rules; this class adds none.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.ProjectTask
{
    public class ProjectTaskEditorConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.ProjectTask.ProjectTaskEditorConfigGetRequest>
    {
        public ProjectTaskEditorConfigGetRequestValidator() : base()
        {

        }
    }
}
