/*
 * Validates TestScheduleConfigPatchRequest solely through rules inherited from
 * ProjectSpecificDtoRequestBaseValidator; its empty constructor adds no further rules.
 */
using ralbeRio.Service.Entity.UI.Config.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.Config.TestSchedule
{
    public class TestScheduleConfigPatchRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestScheduleConfigPatchRequest>
    {
        public TestScheduleConfigPatchRequestValidator()
        {
        }
    }
}
