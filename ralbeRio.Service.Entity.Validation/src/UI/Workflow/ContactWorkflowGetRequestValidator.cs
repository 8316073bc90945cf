/*
 * Validates contact workflow get requests; all rules come from the generic base.
 */
using ralbeRio.Service.Entity.UI.Workflow.Contact;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ContactWorkflowGetRequestValidator: WorkflowGetRequestValidator<ContactWorkflowGetRequest>
    {
    }
}
