/*
 * Validates defect workflow get-by-id requests, reusing the generic get-by-id rules unchanged.
 */
using ralbeRio.Service.Entity.UI.Workflow.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class DefectWorkflowGetByIdRequestValidator: WorkflowGetByIdRequestValidator<DefectWorkflowGetByIdRequest>
    {
    }
}
