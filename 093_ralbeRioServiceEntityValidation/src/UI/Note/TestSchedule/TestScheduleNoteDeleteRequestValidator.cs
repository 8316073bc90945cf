using ralbeRio.Service.Entity.UI.Note.TestSchedule;
using ralbeRio.Service.Entity.Validation.RequestSpecific.Common;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestSchedule
{
    public class TestScheduleNoteDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleNoteDeleteRequest>
    {
        public TestScheduleNoteDeleteRequestValidator() => RuleFor(x => x.NoteId).GreaterThan(default(int));
    }
}
