/*
 * Validates defect editor config fetch requests using only the inherited project-specific rules,
 * with none added.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.Defect
{
    public class DefectEditorConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.Defect.DefectEditorConfigGetRequest>
    {
        public DefectEditorConfigGetRequestValidator() : base()
        {

        }
    }
}
