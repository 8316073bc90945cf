/*
 * Reply to a preview request, holding the subject and body as the preview produced them.
 */
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SendEmail.Preview
{
    public class SendEmailPreviewResponse : IResponseDto
    {
        public string EmailSubject { get; set; }
        public string EmailBody { get; set; }
    }
}
