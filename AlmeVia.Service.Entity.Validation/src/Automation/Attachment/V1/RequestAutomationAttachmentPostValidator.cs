/*
 * Validates attachment post requests with the project-specific base rules only, adding none.
 */
using AlmeVia.Service.Entity.Automations.Attachments.V1;

namespace AlmeVia.Service.Entity.Validation.Automation.Attachment.V1
{
    public class RequestAutomationAttachmentPostValidator : ProjectSpecificDtoRequestBaseValidator<RequestAutomationAttachmentPost>
    {

    }
}
