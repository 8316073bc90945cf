/*
 * Validates release workflow get-by-id requests, reusing the generic get-by-id rules unchanged.
 */
using ralbeRio.Service.Entity.UI.Workflow.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ReleaseWorkflowGetByIdRequestValidator : WorkflowGetByIdRequestValidator<ReleaseWorkflowGetByIdRequest>
    {
    }
}
