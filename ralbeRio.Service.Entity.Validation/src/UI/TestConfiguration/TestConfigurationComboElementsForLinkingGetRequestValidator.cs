/*
 * Adds one rule to those inherited from the project-specific base validator for the
 * combo-elements-for-linking request: the folder id may not be negative.
 */
using ralbeRio.Service.Entity.UI.TestConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestConfiguration
{
    /// <summary>
    /// Validators for <see cref="TestConfigurationComboElementsForLinkingGetRequest"/> 
    /// </summary>
    public class TestConfigurationComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestConfigurationComboElementsForLinkingGetRequest>
    {
        /// <summary>
        /// Initialize instance of <see cref="TestConfigurationComboElementsForLinkingGetRequestValidator"/>
        /// </summary>
        public TestConfigurationComboElementsForLinkingGetRequestValidator() :base()
        {
            // Zero is accepted, so a FolderId of 0 passes while -1 is rejected.
            RuleFor(x => x.FolderId).GreaterThanOrEqualTo(0);
        }
    }
}
