/*
 * Checks a request to create a folder, adding field rules that apply on every request to those of
 * the base class.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.ProjectTask;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.ProjectTask
{
    public class ProjectTaskFolderPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectTaskFolderPostRequest>
    {
        public ProjectTaskFolderPostRequestValidator()
        {
            // An empty name and a 256-character name both fail with the shared folder-name
            // message.
            RuleFor(x => x.FolderName).Length(1, 255).WithMessage(MessagesForValidators.FolderNameFieldMessage);
            RuleFor(x => x.Description).Length(0, 1000);
            // 0 passes and -1 fails.
            RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0);
        }
    }
}
