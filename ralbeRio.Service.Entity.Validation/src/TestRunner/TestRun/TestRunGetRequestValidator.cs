/*
 * Checks test run fetch requests against the inherited project-specific rules and adds one rule on
 * the test run id.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.TestRunner.TestRun;

namespace ralbeRio.Service.Entity.Validation.TestRunner.TestRun
{

    public class TestRunGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestRunGetRequest>
    {
        public TestRunGetRequestValidator() : base()
        {
            // The comparison is strict, so 0 and any negative id fail, and 1 is the smallest id
            // that passes.
            RuleFor(x => x.TestRunId).GreaterThan(0);
        }
    }

}
