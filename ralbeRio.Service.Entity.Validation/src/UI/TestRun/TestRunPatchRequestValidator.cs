/*
 * Validates test-run patch requests with the inherited id and project rules plus a 1 to 100
 * character limit on the status code.
 */
using ralbeRio.Service.Entity.UI.TestRun;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestRun
{
    public class TestRunPatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestRunPatchRequest>
    {
        public TestRunPatchRequestValidator()
        {
            RuleFor(x => x.StatusCode)
                .Length(1, 100);
        }
    }
}
