/*
 * Validates release workflow get requests; all rules come from the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ReleaseWorkflowGetRequestValidator : WorkflowGetRequestValidator<ReleaseWorkflowGetRequest>
    {
    }
}
