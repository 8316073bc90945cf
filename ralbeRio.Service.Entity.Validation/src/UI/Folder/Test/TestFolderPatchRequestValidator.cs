/*
 * Validates a test folder patch request on top of the base validator's rules. Each editable field
 * is checked only when the client supplies it, so a partial update can leave fields out.
 */
using ralbeRio.Service.Entity.UI.Folder.Test;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Test
{
    public class TestFolderPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFolderPatchRequest> 
    {
        public TestFolderPatchRequestValidator () : base ()
        {
            RuleFor(x => x.FolderName)
                .Length(StringEmptyLength.From1, StringMaxLength.From255)
                .When(x => NotNullOrWhitespace(x.FolderName));

            RuleFor(x => x.Description)
                .Length(StringEmptyLength.From0, StringMaxLength.From1000)
                .When(x => NotNullOrWhitespace(x.Description));

            // A null ParentId skips this check. A value of -1 fails and 0 passes.
            RuleFor(x => x.ParentId)
                .GreaterThanOrEqualTo(0)
                .When(x => x.ParentId.HasValue);
        }
    }
}
