using ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Task;

namespace ralbeRio.Service.Entity.Validation.UI.Release.ReleaseLinkTypes.Task
{
    /// <summary>
    /// Project Task Release link types validator
    /// </summary>
    public class ProjectTaskReleaseLinkTypesGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectTaskReleaseLinkTypesGetRequest>
    {
    }
}
