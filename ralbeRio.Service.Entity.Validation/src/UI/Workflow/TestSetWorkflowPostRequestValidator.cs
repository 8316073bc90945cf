/*
 * Validates test set workflow post requests with the inherited status, transition and assignee
 * rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestSetWorkflowPostRequestValidator : WorkflowPostRequestValidator<TestSetWorkflowPostRequest>
    {
    }
}
