/*
 * Checks a full replacement of a test configuration file: unlike the patch validator, Comments and
 * FileName are always length-checked with no When guard, alongside a positive file id and the base
 * validator's rules.
 */
using ralbeRio.Service.Entity.UI.File.TestConfiguration;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestConfiguration
{
    /// <summary>
    /// Validator for TestConfigurationFilePutRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestConfigurationFilePutRequest}" />
    public class TestConfigurationFilePutRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFilePutRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationFilePutRequestValidator"/> class.
        /// </summary>
        public TestConfigurationFilePutRequestValidator()
        {
            RuleFor(x => x.FileId).GreaterThan(0);
            // With a minimum of 0 only the upper bound matters, so 8000 characters pass and 8001
            // fail.
            RuleFor(t => t.Comments).Length(0, 8000);
            RuleFor(t => t.FileName).Length(1, 255).WithMessage(MessagesForValidators.FileNameFieldMessage);
        }
    }
}
