/*
 * Validates V2 attachment patch requests with the project-specific base rules only, adding none.
 */
using AlmeVia.Service.Entity.Automations.Attachments.V2;

namespace AlmeVia.Service.Entity.Validation.Automation.Attachment.V2
{
    class RequestAutomationAttachmentPatchValidator : ProjectSpecificDtoRequestBaseValidator<RequestAutomationAttachmentPatchV2>
    {    
    }
}
