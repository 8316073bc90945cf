using ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestConfiguration
{
    /// <summary>
    /// Entity Test Configuration To Be Linked Get Request Validator.
    /// </summary>
    public class TestConfigurationToBeLinkedGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigurationToBeLinkedGetRequest>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TestConfigurationToBeLinkedGetRequestValidator()
        {
        }
    }
}
