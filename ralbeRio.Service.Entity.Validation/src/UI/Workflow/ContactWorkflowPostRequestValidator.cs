/*
 * Validates contact workflow post requests with the inherited status, transition and assignee
 * rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Contact;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ContactWorkflowPostRequestValidator: WorkflowPostRequestValidator<ContactWorkflowPostRequest>
    {
    }
}
