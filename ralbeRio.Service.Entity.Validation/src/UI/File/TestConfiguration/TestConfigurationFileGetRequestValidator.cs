using ralbeRio.Service.Entity.UI.File.TestConfiguration;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Validation.UI.File.TestConfiguration
{
    /// <summary>
    /// Validator for TestConfigurationFileGetRequest.
    /// </summary>
    /// <seealso cref="EntityIdAndProjectSpecificDtoRequestBaseValidator{TestConfigurationFileGetRequest}" />
    public class TestConfigurationFileGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationFileGetRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestConfigurationFileGetRequestValidator"/> class.
        /// </summary>
        public TestConfigurationFileGetRequestValidator() : base()
        {

        }
    }

}
