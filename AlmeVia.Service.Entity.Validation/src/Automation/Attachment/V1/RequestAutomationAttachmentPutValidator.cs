/*
 * Validates attachment put requests with only the inherited automation rules, adding none.
 */
using AlmeVia.Service.Entity.Automations.Attachments.V1;

namespace AlmeVia.Service.Entity.Validation.Automation.Attachment.V1
{
    public class RequestAutomationAttachmentPutValidator : RequestAutomationsValidatorBase<RequestAutomationAttachmentPut>
    {

    }
}
