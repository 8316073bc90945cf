/*
 * Adds non-negative checks for three optional ids of the get-test-config request to the
 * project-specific base rules. These rules let any of the ids be null.
 */
using ralbeRio.Service.Entity.UI.TestRunConfiguration;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestRunConfiguration
{
    /// <summary>
    /// Validators for <see cref="TestRunConfigurationGetTestConfigRequest"/> 
    /// </summary>
    public class TestRunConfigurationGetTestConfigRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunConfigurationGetTestConfigRequest>
    {
        /// <summary>
        /// Initialize instance of <see cref="TestRunConfigurationGetTestConfigRequestValidator"/>
        /// </summary>
        public TestRunConfigurationGetTestConfigRequestValidator() : base()
        {
            // With TestId null the rule is skipped, 0 passes and -5 fails; TestSetId and ReleaseId
            // are handled the same way.
            RuleFor(x => x.TestId).GreaterThanOrEqualTo(0).When(x => x.TestId != null);
            RuleFor(x => x.TestSetId).GreaterThanOrEqualTo(0).When(x => x.TestSetId != null);
            RuleFor(x => x.ReleaseId).GreaterThanOrEqualTo(0).When(x => x.ReleaseId != null);
        }
    }
}
