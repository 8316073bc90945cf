/*
 * Validates V2 test steps. Seq must be positive, Step and ExpectedResult are capped at 1048576
 * characters, and CallToTestId must be zero or more when set.
 */
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.Tests.V2;
using ServiceStack.FluentValidation;

namespace AlmeVia.Service.Entity.Validation.Common
{
    internal class TestStepV2Validator : BaseValidator<RequestTestStep>
    {
        private const int VarcharmaxLength = 1048576;

        public TestStepV2Validator()
        {
            RuleFor(x => x.Seq).GreaterThan(0);

            // Step text is required only when the step calls no test, meaning CallToTestId is null or 0.
            RuleFor(x => x.Step)
                .Must(NotNullOrWhitespace).When(x => x.CallToTestId == null || x.CallToTestId == 0);

            // The lower bound of 0 lets Step be empty here; the rule above is what demands text
            // for steps that call no test.
            RuleFor(x => x.Step).Length(0, VarcharmaxLength);
            RuleFor(x => x.ExpectedResult).Length(0, VarcharmaxLength);
            // Null skips this check. For example, -1 fails, while 0 passes and counts as calling
            // no test in the Step rule.
            RuleFor(x => x.CallToTestId).GreaterThanOrEqualTo(0).When(x => x.CallToTestId != null);
        }
    }
}
