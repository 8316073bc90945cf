/*
 * Validates combo-element linking requests for test schedules using only the inherited project
 * rules, and the constructor adds nothing.
 */
using ralbeRio.Service.Entity.UI.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.TestSchedule
{
    public class TestSheduleComboElementsForLinkingGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestScheduleComboElementsForLinkingGetRequest>
    {
        public TestSheduleComboElementsForLinkingGetRequestValidator()
        {
            
        }
    }
}
