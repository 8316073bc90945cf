/*
 * Validator for requirement note list requests that adds no rules, leaving only the base-class
 * checks.
 */
using ralbeRio.Service.Entity.UI.Note.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Note.Requirement
{
    public class RequirementNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<RequirementNoteGetRequest>
    {
        public RequirementNoteGetRequestValidator()
        {

        }
    }
}
