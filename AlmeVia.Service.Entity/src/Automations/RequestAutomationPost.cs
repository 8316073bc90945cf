/*
 * Declares the POST request that adds an automation under a test. The agent comes from the path,
 * and the title, timeout, run mode and parameters come from the body. Since these are plain
 * auto-properties, omitted body fields arrive as null or 0.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Automations
{
	[Api("Automation Service")]
	[Route("/api/v2/projects/{ProjectId}/tests/{TestId}/automations/{Agent*}", "POST",
		Summary = "Adds a new automation",
		Notes = "The test with the specified TestId must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Library</i>. ")]
	public class RequestAutomationPost : RequestAutomationByAgentBase,
		IReturn<ResponseAutomationSingle>
	{
		[Description("The title of an automation. Cannot be empty")]
		public string Title { get; set; }

		[Description("The test timeout in seconds")]
		public int Timeout { get; set; }

		[Description("Indicates whether to run test in a temporary folder or in-place(if possible)")]
		public int RunMode { get; set; }

		/// <summary>
		/// A free-form map from name to value; it is null when the body omits it.
		/// </summary>
		[Description("The test parameters")]
		public IDictionary<string, object> Params { get; set; }
	}
}
