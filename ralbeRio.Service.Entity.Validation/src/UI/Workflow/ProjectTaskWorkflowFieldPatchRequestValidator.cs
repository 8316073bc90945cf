/*
 * Checks project task workflow field patch requests with the inherited item and status rules only.
 */
using ralbeRio.Service.Entity.UI.Workflow.ProjectTask;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ProjectTaskWorkflowFieldPatchRequestValidator : WorkflowFieldPatchRequestValidator<ProjectTaskWorkflowFieldPatchRequest>
    {
    }
}
