using ralbeRio.Service.Entity.UI.File.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestConfiguration
{
    /// <summary>
    /// Validator for TestConfigurationFileGetByIdRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestConfigurationFileGetByIdRequest}" />
    public class TestConfigurationFileGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFileGetByIdRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationFileGetByIdRequestValidator"/> class.
        /// </summary>
        public TestConfigurationFileGetByIdRequestValidator()
        {
            // Fetching a single file needs a positive id. The list request has no file id and
            // relies only on the base rules.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
