/*
 * Validates project plan workflow delete requests using only the generic workflow delete rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectPlan;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectPlanWorkflowDeleteRequestValidator : WorkflowDeleteRequestValidator<ProjectPlanWorkflowDeleteRequest>
    {
    }
}
