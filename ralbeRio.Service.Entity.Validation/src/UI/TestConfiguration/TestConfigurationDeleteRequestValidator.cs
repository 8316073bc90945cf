using ralbeRio.Service.Entity.UI.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestConfiguration
{

    /// <summary>
    /// Validators for <see cref="TestConfigurationDeleteRequest"/>
    /// </summary>
    public class TestConfigurationDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationDeleteRequest>
    {
        /// <summary>
        /// Initialize instance of <see cref="TestConfigurationDeleteRequestValidator"/>
        /// </summary>
        public TestConfigurationDeleteRequestValidator()
        {
           
        }
    }
}
