/*
 * Validates a request for a single test set note, requiring NoteId to be positive.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Note.TestSet
{
    public class TestSetNoteGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestSetNoteGetByIdRequest>
    {
        public TestSetNoteGetByIdRequestValidator()
        {
            // GreaterThan excludes the bound, so NoteId 0 or any negative value is rejected.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
    }
}
