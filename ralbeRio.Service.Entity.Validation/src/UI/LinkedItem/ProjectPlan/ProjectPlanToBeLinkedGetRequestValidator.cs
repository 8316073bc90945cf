using ralbeRio.Service.Entity.UI.LinkedItem.ProjectPlan;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.ProjectPlan
{
    /// <summary>
    /// Validators for getting Project Plans that can be linked to entity
    /// </summary>
    /// <seealso cref="ProjectSpecificDtoRequestBaseValidator{ProjectPlanToBeLinkedGetRequest}" />
    public class ProjectPlanToBeLinkedGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectPlanToBeLinkedGetRequest>
    {
    }
}
