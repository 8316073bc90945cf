/*
 * Validates a get-all-steps request using only the project-specific base rules, adding none of its
 * own.
 */
using ralbeRio.Service.Entity.UI.TestStep;

namespace ralbeRio.Service.Entity.Validation.UI.TestStep
{
  public class TestStepGetAllByTestIdRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestStepGetAllByTestIdRequest>
  {
    public TestStepGetAllByTestIdRequestValidator()
      : base()
    {
    }
  }
}
