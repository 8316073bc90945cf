/*
 * Checks release workflow field patch requests with the inherited item and status rules only.
 */
using ralbeRio.Service.Entity.UI.Workflow.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ReleaseWorkflowFieldPatchRequestValidator : WorkflowFieldPatchRequestValidator<ReleaseWorkflowFieldPatchRequest>
    {
    }
}
