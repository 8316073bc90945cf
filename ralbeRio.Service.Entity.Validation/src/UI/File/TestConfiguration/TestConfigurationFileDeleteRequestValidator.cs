using ralbeRio.Service.Entity.UI.File.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestConfiguration
{
    /// <summary>
    /// Validator for TestConfigurationFileDeleteRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestConfigurationFileDeleteRequest}" />
    public class TestConfigurationFileDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFileDeleteRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationFileDeleteRequestValidator"/> class.
        /// </summary>
        public TestConfigurationFileDeleteRequestValidator()
        {
            // Delete is rejected for a file id of 0 or a negative id. The shared entity and
            // project rules come from the base class.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }
}
