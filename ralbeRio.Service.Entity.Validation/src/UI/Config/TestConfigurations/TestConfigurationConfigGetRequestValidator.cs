/*
 * Groups three test configuration validators that all derive from the project-specific base. Only
 * the column layout post adds its own rule, a lower bound on the column count. The config and
 * editor config fetch validators rely on the inherited rules alone.
 */
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Config.TestConfigurations
{
    public class TestConfigurationConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.TestConfiguration.TestConfigurationConfigGetRequest>
    {
        public TestConfigurationConfigGetRequestValidator() : base()
        {

        }
    }

    public class TestConfigurationColumnLayoutPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.TestConfiguration.TestConfigurationColumnLayoutPostRequest>
    {
        public TestConfigurationColumnLayoutPostRequestValidator() : base()
        {
            // The bound is inclusive, matching the other column layout validators: 0 passes and -1
            // fails.
            RuleFor(x => x.LayoutColumns).GreaterThanOrEqualTo(0);
        }
    }

    /// <summary>
    /// The empty constructor leaves editor config fetch requests with only the inherited
    /// project-specific rules.
    /// </summary>
    public class TestConfigurationEditorConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.TestConfiguration.TestConfigurationEditorConfigGetRequest>
    {
        public TestConfigurationEditorConfigGetRequestValidator() : base()
        {
            
        }
    }
}
