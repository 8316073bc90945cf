using ralbeRio.Service.Entity.UI.File.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestConfiguration
{
    /// <summary>
    /// Validator for TestConfigurationFileBulkDeleteRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestConfigurationFileBulkDeleteRequest}" />
    public class TestConfigurationFileBulkDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFileBulkDeleteRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationFileBulkDeleteRequestValidator"/> class.
        /// </summary>
        public TestConfigurationFileBulkDeleteRequestValidator()
        {
            // The id list must hold at least one entry. The individual ids are not checked for
            // being positive or distinct.
            RuleFor(x => x.FileIds).NotEmpty();
        }
    }
}
