/*
 * Validates a test run item get request by adding, to the inherited project rules, that TestRunId
 * must exceed zero.
 */
using ralbeRio.Service.Entity.TestRunner.TestRunItem;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.TestRunner.TestRunItem
{
    public class TestRunItemGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunItemGetRequest>
    {
        public TestRunItemGetRequestValidator()
        {
            RuleFor(x => x.TestRunId).GreaterThan(0);
        }
    }
}
