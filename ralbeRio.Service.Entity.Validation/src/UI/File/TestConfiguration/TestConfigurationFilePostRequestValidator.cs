using ralbeRio.Service.Entity.UI.File.TestConfiguration;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestConfiguration
{
    /// <summary>
    /// Validator for TestConfigurationFilePostRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestConfigurationFilePostRequest}" />
    public class TestConfigurationFilePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFilePostRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationFilePostRequestValidator"/> class.
        /// </summary>
        public TestConfigurationFilePostRequestValidator()
        {
            // No file id is needed when adding a file. Comments may be empty but must not exceed
            // 8000 characters.
            RuleFor(t => t.Comments).Length(0, 8000);
            // A file name is required here: an empty name or one over 255 characters fails with
            // the shared file-name message.
            RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
