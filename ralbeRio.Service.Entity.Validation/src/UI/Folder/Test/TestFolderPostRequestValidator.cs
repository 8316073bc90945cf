/*
 * Validates a test folder create request on top of the base validator's rules. It limits the
 * folder name and description lengths and requires a non-negative parent id, with no conditions.
 */
using ralbeRio.Service.Entity.UI.Folder.Test;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Folder.Test
{
    public class TestFolderPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestFolderPostRequest>
    {
        public TestFolderPostRequestValidator() : base ()
        {

            // The custom message replaces the default message for this name-length rule only.
            RuleFor(x => x.FolderName).Length(StringEmptyLength.From1, StringMaxLength.From255).WithMessage(MessagesForValidators.FolderNameFieldMessage);
            RuleFor(x => x.Description).Length(StringEmptyLength.From0, StringMaxLength.From1000);
            RuleFor(x => x.ParentId).GreaterThanOrEqualTo(0);
        }
    }
}
