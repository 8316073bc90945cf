using ServiceStack.ServiceHost;

using ZALNETIA.Common;
namespace AlmeVia.Service.Entity.Automations.Attachments.V2
{
    /// <summary>
    /// Deletes an automation attachment
    /// </summary>
    [Api("Automation Service")]
	[Route("/api/v2/projects/{ProjectId}/tests/{TestId}/automations/{Agent*}/attachment", "DELETE", Summary = "Deletes an automation attachment", Notes = "The authenticating user must have the <i>Update</i> privilege for <i>Test Library</i>.")]	
	public class RequestAutomationAttachmentDeleteV2 : RequestAutomationByAgentBase, IReturnVoid
	{
	}
}
