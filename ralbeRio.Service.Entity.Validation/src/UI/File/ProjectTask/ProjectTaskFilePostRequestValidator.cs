/*
 * Validates adding a file to a project task. Comments may be up to 8000 characters, and FileName
 * needs 1 to 255 characters.
 */
using ralbeRio.Service.Entity.Validation.UI.File.ProjectTask;
using ServiceStack.FluentValidation;
using UIFileProjectTask = ralbeRio.Service.Entity.UI.File.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.File.ProjectTask
{
    public class ProjectTaskFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileProjectTask.ProjectTaskFilePostRequest>
    {
        /// <summary>
        /// The FileName rule swaps the default length error for the shared FileNameFieldMessage. No
        /// FileId is checked here.
        /// </summary>
        public ProjectTaskFilePostRequestValidator()
        {
            // Validate Comments
            RuleFor(t => t.Comments)
                .Length(0, 8000);

            // Validate FileName
            RuleFor(t => t.FileName)
                .Length(1, 255)
                .WithMessage(Common.MessagesForValidators.FileNameFieldMessage);
        }
    }
}
