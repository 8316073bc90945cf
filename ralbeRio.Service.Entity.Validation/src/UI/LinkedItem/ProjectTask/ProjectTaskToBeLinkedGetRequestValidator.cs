/*
 * Validates a request for project tasks that can be linked, using only its base validator's rules.
 */
using ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.LinkedItem.ProjectTask
{
    public class ProjectTaskToBeLinkedGetRequestValidator : ProjectSpecificDtoRequestBaseValidator<ProjectTaskToBeLinkedGetRequest>
    {
    }
}
