/*
 * Validates defect workflow delete requests with the generic workflow delete rules only.
 */
using ralbeRio.Service.Entity.UI.Workflow.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class DefectWorkflowDeleteRequestValidator: WorkflowDeleteRequestValidator<DefectWorkflowDeleteRequest>
    {
    }
}
