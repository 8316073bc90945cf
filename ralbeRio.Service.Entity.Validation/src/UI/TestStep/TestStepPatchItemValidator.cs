/*
 * Validates one entry of a batch patch, applied per item by TestStepPatchArrayRequestValidator. Id
 * must be positive; Seq, ScriptSourceId and CallToTestId are optional, so a missing value passes
 * and a present one must be zero or greater.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ralbeRio.Service.Entity.UI.TestStep;


namespace ralbeRio.Service.Entity.Validation.UI.TestStep
{
  public class TestStepPatchItemValidator : BaseValidator<TestStepPatchItem>, IDtoValidator
  {
    public TestStepPatchItemValidator() : base()
    {
      RuleFor(x => x.Id)
        .GreaterThan(0);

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
