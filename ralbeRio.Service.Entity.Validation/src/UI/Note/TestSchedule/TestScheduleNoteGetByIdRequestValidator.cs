/*
 * Validates test schedule note get-by-id requests: the base rules apply, then NoteId must be
 * greater than 0.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.TestSchedule;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestSchedule
{
    public class TestScheduleNoteGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleNoteGetByIdRequest>
    {
        /// <summary>
        /// An omitted NoteId is 0 and fails the strict comparison.
        /// </summary>
        public TestScheduleNoteGetByIdRequestValidator() => RuleFor(x => x.NoteId).GreaterThan(default(int));
    }
}
