/*
 * Validates a single-step patch request: StepId must be above 0, while Seq, ScriptSourceId and
 * CallToTestId are optional and checked only when supplied.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.TestStep;

namespace ralbeRio.Service.Entity.Validation.UI.TestStep
{
  public class TestStepPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepPatchRequest>
  {
    public TestStepPatchRequestValidator()
      : base()
    {
      RuleFor(x => x.StepId)
        .GreaterThan(0);

      // A null Seq skips this rule; a Seq of 0 passes and -1 fails.
      RuleFor(x => x.Seq)
        .GreaterThanOrEqualTo(0)
        .When(x => x.Seq.HasValue);

      RuleFor(x => x.ScriptSourceId)
        .GreaterThanOrEqualTo(0)
        .When(x => x.ScriptSourceId.HasValue);

      RuleFor(x => x.CallToTestId)
        .GreaterThanOrEqualTo(0)
        .When(x => x.CallToTestId.HasValue);
    }
  }
}
