/*
 * Validates test schedule note delete requests with the inherited base rules plus a NoteId that
 * must be positive.
 */
using ralbeRio.Service.Entity.UI.Note.TestSchedule;
using ServiceStack.FluentValidation;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestSchedule
{
    public class TestScheduleNoteDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleNoteDeleteRequest>
    {
        /// <summary>
        /// default(int) is 0, so a missing NoteId or a negative one fails.
        /// </summary>
        public TestScheduleNoteDeleteRequestValidator() => RuleFor(x => x.NoteId).GreaterThan(default(int));
    }
}
