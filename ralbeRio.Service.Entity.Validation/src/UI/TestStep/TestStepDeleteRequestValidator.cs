/*
 * Validates a step delete request: the base class covers entity id and project, and StepId must be
 * at least 1.
 */
using ServiceStack.FluentValidation;

using ralbeRio.Service.Entity.UI.TestStep;

namespace ralbeRio.Service.Entity.Validation.UI.TestStep
{
  public class TestStepDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestStepDeleteRequest>
  {
    public TestStepDeleteRequestValidator()
      : base()
    {
      RuleFor(x => x.StepId)
        .GreaterThan(0);
    }
  }
}
