/*
 * Checks an exploratory test step delete request, requiring StepId above zero alongside the base
 * validator's rules.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.TestStep
{
    public class ExploratoryTestStepDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepDeleteRequest>
    {
        public ExploratoryTestStepDeleteRequestValidator()
        {
            // The rule has no condition, so a StepId of 0 fails.
            this.RuleFor(x => x.StepId).GreaterThan(0);
        }
    }
}
