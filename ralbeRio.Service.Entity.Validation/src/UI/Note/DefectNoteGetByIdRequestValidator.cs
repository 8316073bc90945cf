/*
 * Validates a request for a single defect note, requiring a positive NoteId.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    public class DefectNoteGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectNoteGetByIdRequest>
    {
        public DefectNoteGetByIdRequestValidator()
        {
            // The bound is strict: NoteId 0 or -1 is rejected, and 1 is accepted.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
    }
}
