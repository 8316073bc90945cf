/*
 * Checks a step post request: Seq must be zero or more and StatusCode, when present, 1 to 100
 * characters, alongside the base validator's rules.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.TestStep
{
    public class ExploratoryTestStepPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepPostRequest>
    {
        public ExploratoryTestStepPostRequestValidator()
        {
            // Unlike the patch validators, Seq is checked here with no null guard.
            this.RuleFor(x => x.Seq).GreaterThanOrEqualTo(0);
            this.RuleFor(x => x.StatusCode).Length(1, 100).When(x => NotNullOrWhitespace(x.StatusCode));
        }
    }
}
