/*
 * Validates a defect folder patch request in which every field is optional. Each rule runs only
 * when its field is supplied.
 */
using ralbeRio.Service.Entity.UI.Folder.Defect;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Defects
{
    public class DefectFolderPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectFolderPatchRequest>
    {
        public DefectFolderPatchRequestValidator()
        {
            // A null or whitespace-only name skips the check, but a supplied name must be 1 to 255
            // characters.
            RuleFor(x => x.FolderName)
                .Length(1, 255)
                .When(x => NotNullOrWhitespace(x.FolderName), ApplyConditionTo.AllValidators);

            RuleFor(x => x.Description)
                .Length(0, 1000)
                .When(x => NotNullOrWhitespace(x.Description), ApplyConditionTo.AllValidators);

            // A null ParentId skips the check, while 0 passes and -1 fails.
            RuleFor(x => x.ParentId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.ParentId.HasValue, ApplyConditionTo.AllValidators);
        }
    }
}
