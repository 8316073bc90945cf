/*
 * Checks project plan workflow field patch requests with the inherited item and status rules only.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectPlan;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectPlanWorkflowFieldPatchRequestValidator : WorkflowFieldPatchRequestValidator<ProjectPlanWorkflowFieldPatchRequest>
    {
    }
}
