using ralbeRio.Service.Entity.UI.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestConfiguration
{
    /// <summary>
    /// Validators for <see cref="TestConfigurationGetByIdRequest"/>
    /// </summary>
    public class TestConfigurationGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestConfigurationGetByIdRequest>
    {
        /// <summary>
        /// Initialize instance of <see cref="TestConfigurationGetByIdRequestValidator"/>
        /// </summary>
        public TestConfigurationGetByIdRequestValidator()
        {
          
        }
    }
}
