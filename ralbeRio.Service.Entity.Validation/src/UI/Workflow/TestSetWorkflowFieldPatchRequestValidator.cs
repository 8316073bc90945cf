/*
 * Checks test set workflow field patch requests with the inherited item and status rules only.
 */
using ralbeRio.Service.Entity.UI.Workflow.TestSet;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestSetWorkflowFieldPatchRequestValidator : WorkflowFieldPatchRequestValidator<TestSetWorkflowFieldPatchRequest>
    {
    }
}
