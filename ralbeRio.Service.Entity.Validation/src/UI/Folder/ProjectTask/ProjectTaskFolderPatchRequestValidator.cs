/*
 * Checks a partial update of a folder, running each field rule only when the request carries that
 * field, on top of the base class rules.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.ProjectTask
{
    public class ProjectTaskFolderPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ProjectTaskFolderPatchRequest>
    {
        public ProjectTaskFolderPatchRequestValidator()
        {
            RuleFor(x => x.FolderName).Length(1, 255).When(x => NotNullOrWhitespace(x.FolderName));
            RuleFor(x => x.Description).Length(0, 1000).When(x => NotNullOrWhitespace(x.Description));
            // A null ParentId skips this rule; 3 passes and -1 fails.
            RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0).When(x => x.ParentId.HasValue);
        }
    }
}
