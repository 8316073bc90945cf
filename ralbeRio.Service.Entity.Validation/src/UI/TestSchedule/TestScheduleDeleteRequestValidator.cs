/*
 * Adds no rules of its own, so a TestScheduleDeleteRequest is validated only by the rules its
 * entity-id-and-project base validator registers.
 */
using ralbeRio.Service.Entity.UI.TestSchedule;
using ralbeRio.Service.Entity.Validation.Common;
using ServiceStack.FluentValidation;


namespace ralbeRio.Service.Entity.Validation.UI.TestSchedule
{
    public class TestScheduleDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleDeleteRequest>
    {
        public TestScheduleDeleteRequestValidator()
        {
        }
    }
}
