/*
 * Validates a partial update of a release folder, where each rule fires only for a field the
 * request supplies, alongside the base class rules.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Folder.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Release
{
    public class ReleaseFolderPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ReleaseFolderPatchRequest>
    {
        public ReleaseFolderPatchRequestValidator()
        {
            RuleFor(x => x.FolderName).Length(1, 255).When(x => NotNullOrWhitespace(x.FolderName));
            // With a minimum of 0, only text over 1000 characters can fail here.
            RuleFor(x => x.Description).Length(0, 1000).When(x => NotNullOrWhitespace(x.Description));
            RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0).When(x => x.ParentId.HasValue);
        }
    }
}
