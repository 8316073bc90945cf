/*
 * Adds no rules of its own for the test schedule get-last-selected request, so validation comes
 * entirely from the base class.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.TestSchedule
{
    public class TestScheduleLinkedItemGetLastSelectedRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestScheduleLinkedItemGetLastSelectedRequest>
    {
        public TestScheduleLinkedItemGetLastSelectedRequestValidator()
        {
        }
    }
}
