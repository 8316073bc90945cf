using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.ProjectPlan;

namespace ralbeRio.Service.Entity.Validation.UI.Release.ReleaseLinkTypes.ProjectPlan
{
    /// <summary>
    /// Project Plan Release link types validator
    /// </summary>
    public class ProjectPlanReleaseLinkTypesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectPlanReleaseLinkTypesGetRequest>
    {
    }
}
