/*
 * Validates one item of a recursion-check request, applied per item by
 * TestStepCheckRecursionRequestValidator; CallToTestId and Seq must be zero or greater, so 0
 * passes and -1 fails.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.Validation.Common.Interfaces;
using ralbeRio.Service.Entity.UI.TestStep;


namespace ralbeRio.Service.Entity.Validation.UI.TestStep
{
  public class TestStepForCheckRecursionValidator : BaseValidator<TestStepForCheckRecursion>, IDtoValidator
  {
    public TestStepForCheckRecursionValidator() : base()
    {
      RuleFor(x => x.CallToTestId)
        .GreaterThanOrEqualTo(0);

      RuleFor(x => x.Seq)
        .GreaterThanOrEqualTo(0);
    }
  }
}
