/*
 * Validates a test configuration folder patch request on top of the base validator's rules. Each
 * editable field is checked only when it is supplied, so a partial update may omit any of them.
 */
using ralbeRio.Service.Entity.UI.Folder.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.TestConfiguration
{
    internal class TestConfigurationFolderPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFolderPatchRequest>
    {
        public TestConfigurationFolderPatchRequestValidator () : base ()
        {
            // The length rule applies only when NotNullOrWhitespace returns true for the name.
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
