/*
 * Release workflow editor config validator. It adds no rules, so only the inherited ProjectId
 * greater-than-zero and allowed-project checks apply.
 */
#region

using ralbeRio.Service.Entity.UI.Workflow.Release;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ReleaseWorkflowEditorConfigGetRequestValidator : WorkflowEditorConfigGetRequestValidator<ReleaseWorkflowEditorConfigGetRequest>
    {
        public ReleaseWorkflowEditorConfigGetRequestValidator()
        {
        }
    }
}
