/*
 * Validates a partial update of a project task file. FileId must be positive, and the Title,
 * Comments and FileName lengths are checked only when those fields pass their When condition.
 */
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.UI.File.ProjectTask;
using ServiceStack.FluentValidation;
using UIFileProjectTask = ralbeRio.Service.Entity.UI.File.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.File.ProjectTask
{
    public class ProjectTaskFilePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<UIFileProjectTask.ProjectTaskFilePatchRequest>
    {
        /// <summary>
        /// A null Title, Comments or FileName skips its rule, so a patch carrying just one field
        /// still validates. When present, Title and FileName need 1 to 255 characters, and Comments
        /// at most 8000.
        /// </summary>
        public ProjectTaskFilePatchRequestValidator()
        {
            // Validate FileId: it must be grater than 0
            RuleFor(x => x.FileId).GreaterThan(0);

            // Validate Title
            RuleFor(t => t.Title)
                .Length(1, 255)
                .When(t => t.Title != null && NotNullOrWhitespace(t.Title));

            // Validate Comments
            RuleFor(t => t.Comments)
                .Length(0, 8000)
                .When(t => t.Comments != null && NotNullOrWhitespace(t.Comments));

            // Validate FileName
            RuleFor(t => t.FileName)
                .Length(1, 255)
                .When(t => t.FileName != null && NotNullOrWhitespace(t.FileName));
        }
    }
}
