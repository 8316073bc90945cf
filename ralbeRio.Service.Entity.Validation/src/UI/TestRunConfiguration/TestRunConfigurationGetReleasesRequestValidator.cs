using System.Diagnostics.CodeAnalysis;
using ralbeRio.Service.Entity.UI.TestRunConfiguration;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestRunConfiguration
{
    /// <summary>
    /// Validation for TestRunConfigurationGetReleasesRequest.
    /// </summary>
    public class
        TestRunConfigurationGetReleasesRequestValidator : ProjectSpecificDtoRequestBaseValidator<
            TestRunConfigurationGetReleasesRequest>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestRunConfigurationGetReleasesRequestValidator" /> class.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Reviewed.")]
        public TestRunConfigurationGetReleasesRequestValidator()
        {
            //// Validates field TestId.
            RuleFor(x => x.TestId).GreaterThanOrEqualTo(0).When(x => x.TestId.HasValue);
            //// Validates field TestSetId.
            RuleFor(x => x.TestSetId).GreaterThanOrEqualTo(0).When(x => x.TestSetId.HasValue);
        }
    }
}
