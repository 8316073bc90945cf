/*
 * Validates release workflow delete requests with the generic workflow delete rules only.
 */
using ralbeRio.Service.Entity.UI.Workflow.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ReleaseWorkflowDeleteRequestValidator : WorkflowDeleteRequestValidator<ReleaseWorkflowDeleteRequest>
    {
    }
}
