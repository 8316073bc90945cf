/*
 * Validates a full replacement of a project task file. FileId must exceed zero, Comments must stay
 * within 8000 characters, and FileName must be 1 to 255 characters.
 */
using ralbeRio.Service.Entity.Validation.UI.File.ProjectTask;
using Entity = ralbeRio.Service.Entity;
using ServiceStack.FluentValidation;
using UIFileProjectTask = ralbeRio.Service.Entity.UI.File.ProjectTask;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.File.ProjectTask
{
    public class ProjectTaskFilePutRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileProjectTask.ProjectTaskFilePutRequest>
    {
        /// <summary>
        /// Unlike the project task patch validator, none of these rules is conditional, so each one
        /// runs on every put. A FileId of 0 or an empty FileName fails.
        /// </summary>
        public ProjectTaskFilePutRequestValidator()
        {
            // Validate FileId: it must be grater than 0
            RuleFor(x => x.FileId).GreaterThan(0);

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
