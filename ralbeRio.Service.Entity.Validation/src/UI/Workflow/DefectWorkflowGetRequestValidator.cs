/*
 * Validates defect workflow get requests; all rules come from the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class DefectWorkflowGetRequestValidator: WorkflowGetRequestValidator<DefectWorkflowGetRequest>
    {
    }
}
