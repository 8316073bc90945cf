/*
 * Validates one step to add, applied per item by TestStepPostCollectionRequestValidator;
 * CallToTestId and Seq may be zero but not negative.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ralbeRio.Service.Entity.UI.TestStep;


namespace ralbeRio.Service.Entity.Validation.UI.TestStep
{
  public class TestStepForAddValidator : BaseValidator<TestStepForAdd>, IDtoValidator
  {
    public TestStepForAddValidator() : base()
    {
      RuleFor(x => x.CallToTestId)
        .GreaterThanOrEqualTo(0);

      // Step text is required only when CallToTestId is 0; with CallToTestId 5, a blank Step
      // passes.
      RuleFor(x => x.Step)
        .Must(NotNullOrWhitespace)
        .WithMessage(MessagesForValidators.StepFieldMessage)
        .When(x => x.CallToTestId == 0);

      RuleFor(x => x.Seq)
        .GreaterThanOrEqualTo(0);
    }
  }
}
