/*
 * Adds one rule to the project-specific base rules: the folder id of a task linking combo request
 * must be zero or more.
 */
using ralbeRio.Service.Entity.UI.Task;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.Task
{
    public class ProjectTaskComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectTaskComboElementsForLinkingGetRequest>
    {
        public ProjectTaskComboElementsForLinkingGetRequestValidator()
        {
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
        }
    }
}
