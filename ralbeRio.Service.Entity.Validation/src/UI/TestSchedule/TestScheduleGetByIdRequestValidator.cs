/*
 * Validates test-schedule get-by-id requests solely through rules inherited from the entity-id and
 * project base validator.
 */
using ralbeRio.Service.Entity.UI.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.TestSchedule
{
    public class TestScheduleGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleGetByIdRequest>
    {
        public TestScheduleGetByIdRequestValidator() { }
    }
}
