using ServiceStack.ServiceHost;

using ZALNETIA.Common;
namespace AlmeVia.Service.Entity.Automations.Attachments.V1
{
    /// <summary>
    /// Gets an information about an automation attachment
    /// </summary>
    [Api("Automation Service")]
	[Route("/api/v1/projects/{ProjectId}/tests/{TestId}/automations/{Agent*}/attachment", "GET", Summary = "Returns information on an automation attachment", Notes = "The authenticating user must have the <i>Read</i> privilege for <i>Test Library</i>.")]
    [ExcludeFromSwagger]
    public class RequestAutomationAttachmentGet : RequestAutomationByAgentBase, IReturn<ResponseAutomationAttachmentSingle>
	{
	}
}
