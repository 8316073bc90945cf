/*
 * Checks a single step patch request: StepId must always be positive, while Seq and StatusCode are
 * checked only when present, alongside the base validator's rules.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.TestStep
{
    public class ExploratoryTestStepPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepPatchRequest>
    {
        public ExploratoryTestStepPatchRequestValidator()
        {
            this.RuleFor(x => x.StepId).GreaterThan(0);
            // A Seq of 0 passes and null skips the rule.
            this.RuleFor(x => x.Seq).GreaterThanOrEqualTo(0).When(x => x.Seq != null);
            this.RuleFor(x => x.StatusCode).Length(1, 100).When(x => !string.IsNullOrWhiteSpace(x.StatusCode));
        }
    }
}
