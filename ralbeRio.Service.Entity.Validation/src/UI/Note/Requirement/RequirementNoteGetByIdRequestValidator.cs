/*
 * Validates a request for one requirement note by its id, requiring NoteId to be positive.
 */
using ServiceStack.FluentValidation;
using ralbeRio.Service.Entity.UI.Note.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Requirement
{
    public class RequirementNoteGetByIdRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementNoteGetByIdRequest>
    {
        public RequirementNoteGetByIdRequestValidator()
        {
            // Strict bound: NoteId 0 is rejected and 1 is the smallest accepted value.
            RuleFor(x => x.NoteId).GreaterThan(0);
        }
    }
}
