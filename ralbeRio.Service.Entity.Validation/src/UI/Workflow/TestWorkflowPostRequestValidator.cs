/*
 * Validates test workflow post requests with inherited status, transition and assignee rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestWorkflowPostRequestValidator: WorkflowPostRequestValidator<TestWorkflowPostRequest>
    {
    }
}
