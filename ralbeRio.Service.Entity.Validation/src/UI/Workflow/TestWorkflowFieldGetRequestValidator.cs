/*
 * Checks test workflow field get requests; adds nothing to the generic base rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestWorkflowFieldGetRequestValidator : WorkflowFieldGetRequestValidator<TestWorkflowFieldGetRequest>
    {
    }
}
