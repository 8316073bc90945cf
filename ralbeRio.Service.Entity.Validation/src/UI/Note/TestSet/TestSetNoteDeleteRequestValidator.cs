/*
 * Validates a request to delete a test set note by requiring a positive NoteId.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestSet
{
    public class TestSetNoteDeleteRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetNoteDeleteRequest>
    {
        public TestSetNoteDeleteRequestValidator()
        {
            // The bound is strict, so NoteId 0 fails and 1 is the lowest valid id.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
    }
}
