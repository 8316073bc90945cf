/*
 * Checks a partial update to a test configuration file on top of the base validator's rules: the
 * file id must be positive, and Title, Comments and FileName are length-checked only when they are
 * supplied.
 */
using ralbeRio.Service.Entity.UI.File.TestConfiguration;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestConfiguration
{
    /// <summary>
    /// Validator for TestConfigurationFilePatchRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestConfigurationFilePatchRequest}" />
    public class TestConfigurationFilePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFilePatchRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationFilePatchRequestValidator"/> class.
        /// </summary>
        public TestConfigurationFilePatchRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
            // The When guard skips this rule for a null Title or any value NotNullOrWhitespace
            // rejects, so an omitted title is no error, while a supplied 256-character title fails
            // and 255 passes.
            RuleFor(t => t.Title).Length(1, 255).When(t => t.Title != null && NotNullOrWhitespace(t.Title));
            RuleFor(t => t.Comments).Length(0, 8000).When(t => t.Comments != null && NotNullOrWhitespace(t.Comments));
            RuleFor(t => t.FileName).Length(1, 255).When(t => t.FileName != null && NotNullOrWhitespace(t.FileName));
        }
    }
}
