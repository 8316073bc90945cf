/*
 * Validates defect workflow post requests with the inherited status, transition and assignee
 * rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Defect;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class DefectWorkflowPostRequestValidator: WorkflowPostRequestValidator<DefectWorkflowPostRequest>
    {
    }
}
