/*
 * Generic base for the per-entity workflow editor workflow validators, limited to
 * WorkflowEditorWorkflowGetRequestBase. It adds nothing beyond the inherited ProjectId checks.
 */
#region

using ralbeRio.Service.Entity.UI.Workflow;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowEditorWorkflowGetRequestValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : WorkflowEditorWorkflowGetRequestBase
    {
        public WorkflowEditorWorkflowGetRequestValidator()
        {
        }
    }
}
