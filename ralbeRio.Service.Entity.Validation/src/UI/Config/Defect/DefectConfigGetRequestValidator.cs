/*
 * Validates defect config fetch requests using only the project-specific base rules; this class
 * adds none.
 */
namespace ralbeRio.Service.Entity.Validation.UI.Config.Defect
{
    public class DefectConfigGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<Service.Entity.UI.Config.Defect.DefectConfigGetRequest>
    {
        public DefectConfigGetRequestValidator() : base()
        {

        }
    }
}
