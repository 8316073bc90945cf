/*
 * Validates a partial update of a requirement folder, skipping each rule when its field is absent,
 * on top of the base class checks.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Requirement
{
    public class RequirementFolderPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementFolderPatchRequest>
    {
        public RequirementFolderPatchRequestValidator()
        {
            RuleFor(x => x.FolderName).Length(1, 255).When(x => NotNullOrWhitespace(x.FolderName));
            RuleFor(x => x.Description).Length(0, 1000).When(x => NotNullOrWhitespace(x.Description));
            // A null ParentId skips the check; 0 passes and -1 fails.
            RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0).When(x => x.ParentId.HasValue);
        }
    }
}
