using ralbeRio.Service.Entity.UI.File.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestConfiguration
{
    /// <summary>
    /// Validator for TestConfigurationFileDownloadRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestConfigurationFileDownloadRequest}" />
    public class TestConfigurationFileDownloadRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFileDownloadRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationFileDownloadRequestValidator"/> class.
        /// </summary>
        public TestConfigurationFileDownloadRequestValidator()
        {
            // Download needs a positive file id. A value of 0, which is also the default for an
            // unset id, fails here.
            RuleFor(x => x.FileId).GreaterThan(0);
        }
    }

}
