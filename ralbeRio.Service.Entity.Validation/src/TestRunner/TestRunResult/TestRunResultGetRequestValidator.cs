/*
 * Validates a test run result get request, requiring both TestRunId and TestRunItemId to exceed
 * zero on top of the inherited project rules.
 */
using ralbeRio.Service.Entity.TestRunner.TestRunResult;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.TestRunner.TestRunResult
{
    public class TestRunResultGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunResultGetRequest>
    {
        public TestRunResultGetRequestValidator()
        {
            RuleFor(x => x.TestRunId).GreaterThan(0);
            RuleFor(x => x.TestRunItemId).GreaterThan(0);
        }
    }
}
