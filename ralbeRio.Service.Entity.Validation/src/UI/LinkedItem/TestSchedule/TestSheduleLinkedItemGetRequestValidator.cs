/*
 * Adds paging checks to the base rules for the test schedule linked-item get request.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestSchedule
{
    public class TestSheduleLinkedItemGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSheduleLinkedItemGetRequest>
    {
        public TestSheduleLinkedItemGetRequestValidator()
        {
            // Checked only when supplied, so null and 0 pass while -1 fails.
            RuleFor(t => t.Limit).GreaterThanOrEqualTo(0).When(t => t.Limit.HasValue);
            RuleFor(t => t.Offset).GreaterThanOrEqualTo(0).When(t => t.Offset.HasValue);
        }
    }
}
