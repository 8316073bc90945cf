/*
 * Checks release workflow field get requests; it adds no rules to those of the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.Release;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class
        ReleaseWorkflowFieldGetRequestValidator : WorkflowFieldGetRequestValidator<
            ReleaseWorkflowFieldGetRequest>
    {
    }
}
