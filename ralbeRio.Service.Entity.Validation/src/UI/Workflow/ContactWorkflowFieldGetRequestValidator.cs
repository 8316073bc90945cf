/*
 * Checks contact workflow field get requests; adds nothing to the generic base rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Contact;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ContactWorkflowFieldGetRequestValidator: WorkflowFieldGetRequestValidator<ContactWorkflowFieldGetRequest>
    {
    }
}
