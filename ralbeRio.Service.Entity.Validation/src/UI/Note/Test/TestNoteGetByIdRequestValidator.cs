/*
 * Validates a request for one test note by its id, requiring a positive NoteId.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Test
{
    public class TestNoteGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<TestNoteGetByIdRequest>
    {
        public TestNoteGetByIdRequestValidator()
        {
            // NoteId 0 or negative is rejected, because GreaterThan excludes the bound.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
    }
}
