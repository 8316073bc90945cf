/*
 * Declares the GET request for one automation, which binds project, test and agent from the path
 * through the shared base and replies with a single automation.
 */
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Automations
{
	[Route("/api/v2/projects/{ProjectId}/tests/{TestId}/automations/{Agent*}", "GET",
		Summary = "Returns information on an automation",
		Notes = "The authenticating user must have the <i>Read</i> privilege for <i>Test Library</i>.")]
	public class RequestAutomationByAgent : RequestAutomationByAgentBase,
		IReturn<ResponseAutomationSingle>
	{
	}
}
