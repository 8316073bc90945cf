using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Release.ReleaseLinkTypes.Defect
{
    /// <summary>
    /// Defect Release link types validator
    /// </summary>
    public class DefectReleaseLinkTypesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<DefectReleaseLinkTypesGetRequest>
    {
    }
}
