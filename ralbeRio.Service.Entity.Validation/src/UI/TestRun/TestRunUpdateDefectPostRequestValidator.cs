/*
 * Validates requests that link a defect to a test run. The run id and bug id must be positive, and
 * an optional test-run item id must be non-negative when supplied.
 */
using ralbeRio.Service.Entity.UI.TestRun;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.TestRun
{
    public class TestRunUpdateDefectPostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestRunUpdateDefectPostRequest>
    {
        public TestRunUpdateDefectPostRequestValidator()
        {
            RuleFor(x => x.Id).GreaterThan(0);
            RuleFor(x => x.BugId).GreaterThan(0);

            // A null item id skips the rule entirely, and zero is accepted.
            When(x => x.TestRunItemId.HasValue, () =>
            {
                RuleFor(x => x.TestRunItemId).GreaterThanOrEqualTo(0);
            });
        }
    }   
}
