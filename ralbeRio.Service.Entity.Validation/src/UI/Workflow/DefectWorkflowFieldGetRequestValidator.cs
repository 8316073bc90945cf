/*
 * Checks defect workflow field get requests; adds nothing to the generic base rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class DefectWorkflowFieldGetRequestValidator: WorkflowFieldGetRequestValidator<DefectWorkflowFieldGetRequest>
    {
    }
}
