/*
 * Checks a request for one step of a test, requiring StepId greater than zero alongside the base
 * validator's rules.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.TestStep
{
    public class ExploratoryTestStepGetByIdByTestIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepGetByIdByTestIdRequest>
    {
        public ExploratoryTestStepGetByIdByTestIdRequestValidator()
        {
            // A StepId of 0 or below fails.
            this.RuleFor(x => x.StepId).GreaterThan(0);
        }
    }
}
