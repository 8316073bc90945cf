/*
 * Validates test schedule note post requests: Description must pass NotNullOrWhitespace, with no
 * When guard, so null fails too.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.TestSchedule;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestSchedule
{
    public class TestScheduleNotePostRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleNotePostRequest>
    {
        private const int DescriptionMaxLength = 2097152; //2 MB
        public TestScheduleNotePostRequestValidator()
        {
            RuleFor(x => x.Description).Must(NotNullOrWhitespace).WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);
            // Guarded so blank text reports only the description message; valid text must be 1 to
            // 2097152 characters, reported as Notes.
            RuleFor(x => x.Description).Length(1, DescriptionMaxLength).When(x => NotNullOrWhitespace(x.Description)).WithName("Notes");
        }
    }
}
