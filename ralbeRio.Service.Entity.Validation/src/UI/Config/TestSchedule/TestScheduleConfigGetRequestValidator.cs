/*
 * Validates TestScheduleConfigGetRequest solely through rules inherited from
 * ProjectSpecificDtoRequestBaseValidator; its constructor adds no further rules.
 */
using ralbeRio.Service.Entity.UI.Config.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.Config.TestSchedule
{
    public class TestScheduleConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<TestScheduleConfigGetRequest>
    {
        public TestScheduleConfigGetRequestValidator()
        {
        }
    }
}
