using ServiceStack.ServiceHost;

using ZALNETIA.Common;
namespace AlmeVia.Service.Entity.Automations.Attachments.V2
{
    /// <summary>
    /// Gets an information about an automation attachment
    /// </summary>
    [Api("Automation Service")]
	[Route("/api/v2/projects/{ProjectId}/tests/{TestId}/automations/{Agent*}/attachment", "GET", Summary = "Returns information on an automation attachment", Notes = "The authenticating user must have the <i>Read</i> privilege for <i>Test Library</i>.")]	
	public class RequestAutomationAttachmentGetV2 : RequestAutomationByAgentBase, IReturn<ResponseAutomationAttachmentSingle>
	{
	}
}
