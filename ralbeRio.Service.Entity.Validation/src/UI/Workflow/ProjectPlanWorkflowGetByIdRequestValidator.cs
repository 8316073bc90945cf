/*
 * Validates project plan workflow get-by-id requests, reusing the generic get-by-id rules
 * unchanged.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectPlan;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectPlanWorkflowGetByIdRequestValidator : WorkflowGetByIdRequestValidator<ProjectPlanWorkflowGetByIdRequest>
    {
    }
}
