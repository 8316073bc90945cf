/*
 * Contact workflow editor workflow request validator. It adds no rules, so it applies only the
 * inherited ProjectId and allowed-project checks.
 */
#region

using ralbeRio.Service.Entity.UI.Workflow.Contact;

#endregion

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ContactWorkflowEditorWorkflowGetRequestValidator : WorkflowEditorWorkflowGetRequestValidator<ContactWorkflowEditorWorkflowGetRequest>
    {
        public ContactWorkflowEditorWorkflowGetRequestValidator()
        {
        }
    }
}
