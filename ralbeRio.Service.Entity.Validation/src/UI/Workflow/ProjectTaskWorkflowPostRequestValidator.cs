/*
 * Validates project task workflow post requests with the inherited status, transition and assignee
 * rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectTaskWorkflowPostRequestValidator: WorkflowPostRequestValidator<ProjectTaskWorkflowPostRequest>
    {
    }
}
