/*
 * Validates contact workflow delete requests with the generic workflow delete rules only.
 */
using ralbeRio.Service.Entity.UI.Workflow.Contact;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ContactWorkflowDeleteRequestValidator: WorkflowDeleteRequestValidator<ContactWorkflowDeleteRequest>
    {
    }
}
