/*
 * Validates a request to delete a test note by requiring a positive NoteId.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Test
{
    public class TestNoteDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestNoteDeleteRequest>
    {
        public TestNoteDeleteRequestValidator()
        {
            // Strict comparison, so NoteId 0 fails while 1 passes.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
    }
}
