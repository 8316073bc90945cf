/*
 * Validates a request for one step of a test: the base class checks entity id and project, and
 * StepId must be greater than 0.
 */
using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.TestStep;

namespace ralbeRio.Service.Entity.Validation.UI.TestStep
{
  public class TestStepGetByIdByTestIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepGetByIdByTestIdRequest>
  {
    public TestStepGetByIdByTestIdRequestValidator()
      : base()
    {
      RuleFor(x => x.StepId)
        .GreaterThan(0);
    }
  }
}
