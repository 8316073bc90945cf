/*
 * Checks project task column layout posts against the inherited project-specific rules plus a
 * lower bound on layout columns.
 */
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Config.ProjectTask
{
    public class ProjectTaskColumnLayoutPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.ProjectTask.ProjectTaskColumnLayoutPostRequest>
    {
        public ProjectTaskColumnLayoutPostRequestValidator() : base()
        {
            // The bound is inclusive, so 0 passes and -1 fails.
            RuleFor(x => x.LayoutColumns).GreaterThanOrEqualTo(0);
        }
    }
}
