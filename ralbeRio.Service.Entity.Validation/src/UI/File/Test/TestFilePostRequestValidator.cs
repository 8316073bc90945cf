/*
 * Checks a request to add a file to a test: comments up to 8000 characters, file name 1 to 255.
 */
using ralbeRio.Service.Entity.UI.File.Test;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.Test
{
    public class TestFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestFilePostRequest>
    {
        public TestFilePostRequestValidator()
        {
            RuleFor(t => t.Comments).Length(0, 8000);
            // An empty or too long name reports the shared file name message.
            RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
