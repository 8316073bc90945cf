/*
 * Validator for defect note list requests; it adds no rules, so only the base-class checks apply.
 */
using ralbeRio.Service.Entity.UI.Note.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Note
{
    public class DefectNoteGetRequestValidator : EntityIdAndProjectSpecificDtoRequestBaseValidator<DefectNoteGetRequest>
    {
        public DefectNoteGetRequestValidator()
        {

        }
    }
}
