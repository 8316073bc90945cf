using ralbeRio.Service.Entity.UI.File.TestHost;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestHost
{
    /// <summary>
    /// Validator for TestHostFilePostRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestHostFilePostRequest}" />
    public class TestHostFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestHostFilePostRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestHostFilePostRequestValidator"/> class.
        /// </summary>
        public TestHostFilePostRequestValidator()
        {
            // There is no file id here because the file does not exist yet. Comments may run from
            // 0 to 8000 characters.
            RuleFor(t => t.Comments).Length(0, 8000);
            // An empty name fails the 1 to 255 rule. Any failure returns the shared file-name
            // message instead of the default length message.
            RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
