/*
 * Validates test workflow get requests; all rules come from the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestWorkflowGetRequestValidator : WorkflowGetRequestValidator<TestWorkflowGetRequest>
    {
    }
}
