/*
 * Checks a batch step patch request: the request-level validator hands each element of Items to
 * ExploratoryTestStepForUpdateValidator, which requires a positive Id and checks Seq and
 * StatusCode only when they are set.
 */
using ralbeRio.Service.Entity.ExploratoryTesting.TestStep;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.ExploratoryTesting.TestStep
{
    public class ExploratoryTestStepPatchArrayRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<ExploratoryTestStepPatchArrayRequest>
    {
        public ExploratoryTestStepPatchArrayRequestValidator()
        {
            // Every element of Items is run through the same ExploratoryTestStepForUpdateValidator
            // instance.
            this.RuleFor(x => x.Items).SetCollectionValidator(new ExploratoryTestStepForUpdateValidator());
        }
    }

    public class ExploratoryTestStepForUpdateValidator : AbstractValidator<ExploratoryTestStepForUpdate>
    {
        public ExploratoryTestStepForUpdateValidator()
        {
            this.RuleFor(x => x.Id).GreaterThan(0);
            this.RuleFor(x => x.Seq).GreaterThanOrEqualTo(0).When(x => x.Seq != null);
            // A whitespace-only StatusCode such as "  " skips the check and passes.
            this.RuleFor(x => x.StatusCode).Length(1, 100).When(x => !string.IsNullOrWhiteSpace(x.StatusCode));
        }
    }
}
