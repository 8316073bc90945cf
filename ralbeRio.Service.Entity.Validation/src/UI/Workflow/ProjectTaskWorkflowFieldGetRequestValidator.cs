/*
 * Checks project task workflow field get requests; the formatting differs, but it adds no rules
 * beyond the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class
        ProjectTaskWorkflowFieldGetRequestValidator : WorkflowFieldGetRequestValidator<
            ProjectTaskWorkflowFieldGetRequest>
    {
    }
}
