/*
 * Validates contact workflow get-by-id requests, reusing the generic get-by-id rules unchanged.
 */
using ralbeRio.Service.Entity.UI.Workflow.Contact;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ContactWorkflowGetByIdRequestValidator: WorkflowGetByIdRequestValidator<ContactWorkflowGetByIdRequest>
    {
    }
}
