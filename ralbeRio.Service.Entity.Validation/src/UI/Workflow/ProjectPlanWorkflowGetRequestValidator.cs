/*
 * Validates project plan workflow get requests; all rules come from the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectPlan;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectPlanWorkflowGetRequestValidator : WorkflowGetRequestValidator<ProjectPlanWorkflowGetRequest>
    {
    }
}
