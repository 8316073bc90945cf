/*
 * Checks test workflow field patch requests using only the inherited generic patch rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Test;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class TestWorkflowFieldPatchRequestValidator : WorkflowFieldPatchRequestValidator<TestWorkflowFieldPatchRequest>
    {
    }
}
