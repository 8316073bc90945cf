/*
 * Checks a request to add a file on top of the base validator's rules. Comments is limited to 8000
 * characters and FileName to 1–255 characters; no file id is checked.
 */
using ralbeRio.Service.Entity.UI.File.TestSet;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestSet
{
    /// <summary>
    /// Validator for <see cref="TestSetFilePostRequest"/>.
    /// </summary>
    public class TestSetFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetFilePostRequest>
    {
        /// <summary>
        /// Implements the <see cref="TestSetFilePostRequestValidator"/> class.
        /// </summary>
        public TestSetFilePostRequestValidator()
        {
            // An empty comment passes, and one of 8001 characters fails.
            RuleFor(t => t.Comments)
                .Length(0, 8000);

            // WithMessage puts the shared file-name message in place of the default length error.
            RuleFor(t => t.FileName)
                .Length(1, 255)
                .WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
