/*
 * Validates project plan workflow post requests with the inherited status, transition and assignee
 * rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectPlan;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectPlanWorkflowPostRequestValidator : WorkflowPostRequestValidator<ProjectPlanWorkflowPostRequest>
    {
    }
}
