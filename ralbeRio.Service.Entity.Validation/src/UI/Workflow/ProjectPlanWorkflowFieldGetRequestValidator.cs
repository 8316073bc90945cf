/*
 * Checks project plan workflow field get requests; adds no rules to those of the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectPlan;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectPlanWorkflowFieldGetRequestValidator : WorkflowFieldGetRequestValidator<ProjectPlanWorkflowFieldGetRequest>
    {
    }
}
