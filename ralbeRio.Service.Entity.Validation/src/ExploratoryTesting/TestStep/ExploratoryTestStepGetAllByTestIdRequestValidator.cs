/*
 * Checks a request for a test's steps: Offset and Limit must each be zero or more when given,
 * alongside the base validator's rules.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.TestStep
{
    public class ExploratoryTestStepGetAllByTestIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepGetAllByTestIdRequest>
    {
        public ExploratoryTestStepGetAllByTestIdRequestValidator()
        {
            this.RuleFor(x => x.Offset).GreaterThanOrEqualTo(0).When(x => x.Offset != null);
            // A Limit of 0 passes this rule, a Limit of -1 fails, and null skips it.
            this.RuleFor(x => x.Limit).GreaterThanOrEqualTo(0).When(x => x.Limit != null);
        }
    }
}
