/*
 * Declares the DELETE request for one automation on the shared project, test and agent route; as
 * IReturnVoid marks, it returns no body.
 */
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Automations
{
	[Route("/api/v2/projects/{ProjectId}/tests/{TestId}/automations/{Agent*}", "DELETE",
		Summary = "Deletes an automation",
		Notes = "The automation with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Test Library</i>.")]
	public class RequestAutomationByAgentDelete : RequestAutomationByAgentBase,
		IReturnVoid
	{
	}
}
