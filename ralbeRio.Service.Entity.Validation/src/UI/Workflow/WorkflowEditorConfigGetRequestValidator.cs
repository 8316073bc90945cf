/*
 * Generic base for the per-entity workflow editor config validators, limited to
 * WorkflowEditorConfigGetRequestBase. It adds nothing beyond the inherited ProjectId checks.
 */
#region

using ralbeRio.Service.Entity.UI.Workflow;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class WorkflowEditorConfigGetRequestValidator<T> : ProjectSpecificDtoRequestBaseValidator<T> where T : WorkflowEditorConfigGetRequestBase
    {
        public WorkflowEditorConfigGetRequestValidator()
        {
        }
    }
}
