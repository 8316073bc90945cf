/*
 * Validates TestScheduleColumnLayoutPostRequest with the inherited project-specific rules plus one
 * rule requiring LayoutColumns to be at least 0, so 0 passes and -1 fails.
 */
using ralbeRio.Service.Entity.UI.Config.TestSchedule;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Config.TestSchedule
{
    internal class TestScheduleColumnLayoutPostRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestScheduleColumnLayoutPostRequest>
    {
        public TestScheduleColumnLayoutPostRequestValidator()
        {
            RuleFor(x => x.LayoutColumns).GreaterThanOrEqualTo(0);
        }
    }
}
