/*
 * Checks deletion of a test schedule link: on top of the base rules, LinkId must be above zero, so
 * 0 or a negative value fails.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestSchedule
{
    public class TestSheduleLinkedItemDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSheduleLinkedItemDeleteRequest>
    {
        public TestSheduleLinkedItemDeleteRequestValidator()
        {
            RuleFor(x => x.LinkId).GreaterThan(0);
        }
    }
}
