/*
 * Validates a single step, and RequestTestRunItemPatchValidator applies it to each element of a
 * patch's step list. A TestRunResultId of exactly zero requires a name and a status, while other
 * values skip those two checks.
 */
using ServiceStack.FluentValidation;
using AlmeVia.AutomationService.Validation.Common.Base;
using AlmeVia.Service.Entity.TestRunItems;

namespace AlmeVia.Service.Entity.Validation.TestRunItems
{
    public class TestStepItemValidator : BaseValidator<TestStepItem>, IDtoValidator
    {
        public TestStepItemValidator()
        {
            RuleFor(x => x.Seq).GreaterThan(0).When(x => x.Seq.HasValue);
            // With TestRunResultId 0, a blank StepName or StatusCode fails; with 5, both may be
            // omitted.
            RuleFor(x => x.StepName)
                .Must(NotNullOrWhitespace)
                .When(x => x.TestRunResultId == 0)
                .WithMessage(MessagesForValidators.StepNameMessageForNewTestRunResult);
            RuleFor(x => x.StatusCode)
                .Must(NotNullOrWhitespace)
                .When(x => x.TestRunResultId == 0)
                .WithMessage(MessagesForValidators.StatusCodeMessageForNewTestRunResult);
            RuleFor(x => x.TestStepId).GreaterThan(0).When(x => x.TestStepId.HasValue);
            // A negative id such as -1 is not 0, so it skips the name and status rules but still
            // fails here.
            RuleFor(x => x.TestRunResultId).GreaterThanOrEqualTo(0);
        }
    }
}
