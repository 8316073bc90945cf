using ralbeRio.Service.Entity.UI.Field.GroupBy.TestConfiguration;

namespace ralbeRio.Service.Entity.Validation.UI.Field.GroupBy.TestConfiguration
{
    /// <summary>
    /// Validation of fields to get grouping values
    /// </summary>
    public class TestConfigurationGroupByFieldGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigurationGroupByFieldGetRequest>
    {
        /// <summary>
        /// /// Constructor
        /// </summary>
        public TestConfigurationGroupByFieldGetRequestValidator()
        {
            // Nothing to validate;
        }
    }
}
