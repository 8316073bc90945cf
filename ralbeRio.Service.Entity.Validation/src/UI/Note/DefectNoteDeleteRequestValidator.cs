/*
 * Validates a request to delete a defect note by requiring a positive NoteId.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    public class DefectNoteDeleteRequestValidator: EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectNoteDeleteRequest>
    {
        public DefectNoteDeleteRequestValidator()
        {
            // GreaterThan is strict, so NoteId 0 fails and 1 passes.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
    }
}
