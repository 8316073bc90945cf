/*
 * Validates V2 attachment delete requests using only the inherited automation rules, adding none.
 */
using AlmeVia.Service.Entity.Automations.Attachments.V2;

namespace AlmeVia.Service.Entity.Validation.Automation.Attachment.V2
{
    public class RequestAutomationAttachmentDeleteValidator : RequestAutomationsValidatorBase<RequestAutomationAttachmentDeleteV2>
    {

    }
}
