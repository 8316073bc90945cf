using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Release.ReleaseLinkTypes.Requirement
{
    /// <summary>
    /// Requirement Release link types validator
    /// </summary>
    public class RequirementReleaseLinkTypesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<RequirementReleaseLinkTypesGetRequest>
    {
    }
}
