/*
 * Validates release workflow post requests with the inherited status, transition and assignee
 * rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ReleaseWorkflowPostRequestValidator : WorkflowPostRequestValidator<ReleaseWorkflowPostRequest>
    {
    }
}
