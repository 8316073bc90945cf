/*
 * Checks contact workflow field patch requests using only the inherited generic patch rules.
 */
using ralbeRio.Service.Entity.UI.Workflow.Contact;

namespace ralbeRio.Service.Entity.Validation.UI.Workflow
{
    public class ContactWorkflowFieldPatchRequestValidator: WorkflowFieldPatchRequestValidator<ContactWorkflowFieldPatchRequest>
    {
    }
}
