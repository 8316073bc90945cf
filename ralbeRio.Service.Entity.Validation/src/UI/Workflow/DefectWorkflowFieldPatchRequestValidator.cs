/*
 * Checks defect workflow field patch requests using only the inherited generic patch rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class DefectWorkflowFieldPatchRequestValidator: WorkflowFieldPatchRequestValidator<DefectWorkflowFieldPatchRequest>
    {
    }
}
