/*
 * Checks requirement workflow field patch requests with the inherited item and status rules only.
 */
using ralbeRio.Service.Entity.UI.Workflow.Requirement;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class RequirementWorkflowFieldPatchRequestValidator : WorkflowFieldPatchRequestValidator<RequirementWorkflowFieldPatchRequest>
    {
    }
}
