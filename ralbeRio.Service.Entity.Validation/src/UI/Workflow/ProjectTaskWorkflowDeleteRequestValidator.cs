/*
 * Validates project task workflow delete requests with the generic workflow delete rules only.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectTaskWorkflowDeleteRequestValidator: WorkflowDeleteRequestValidator<ProjectTaskWorkflowDeleteRequest>
    {
    }
}
