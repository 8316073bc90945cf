using ralbeRio.Service.Entity.UI.TestToken.File;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.TestToken.File
{
    public class TestTokenFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestTokenFilePostRequest>
    {
        public TestTokenFilePostRequestValidator()
        {
	        // No custom message is set, so the library's default text is returned.
	        RuleFor(t => t.TemporaryFileName).Must(NotNullOrWhitespace);
	        // A missing name fails the null rule; an empty name fails the minimum of 1.
	        RuleFor(t => t.FileName).NotNull().WithMessage(MessagesForValidators.FileNameFieldMessage).Length(1, 100).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
