/*
 * Validates test schedule note patch requests: NoteId must be positive, while a null Description
 * skips both description rules, leaving it unchanged-by-omission.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.TestSchedule;
using ralbeRio.Service.Entity.Validation.Common;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestSchedule
{
    public class TestScheduleNotePatchRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestScheduleNotePatchRequest>
    {
        /// <summary>
        /// 2 × 1024 × 1024 = 2097152, measured in characters by Length.
        /// </summary>
        private const int DescriptionMaxLength = 2097152; //2 MB
        public TestScheduleNotePatchRequestValidator()
        {
            RuleFor(x => x.NoteId).GreaterThan(default(int));
            RuleFor(x => x.Description).Must(NotNullOrWhitespace).When(x => x.Description != null).WithMessage(MessagesForValidators.NoteDescriptionFieldMessage);
            // Runs only after text passes NotNullOrWhitespace, so whitespace yields a single
            // error; its failures are named Notes.
            RuleFor(x => x.Description).Length(1, DescriptionMaxLength).When(x => NotNullOrWhitespace(x.Description)).WithName("Notes");
        }
    }
}
