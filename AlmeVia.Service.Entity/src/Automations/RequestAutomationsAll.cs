/*
 * Declares the GET request that lists all automations of one test, with optional paging and
 * filtering taken from the query string. It does not derive from the agent-based base class, so it
 * declares ProjectId and TestId itself. It adds Offset, Limit and Filter alongside IRequestAll.
 */
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Automations
{
	[Api("Automation Service")]
	[Route("/api/v2/projects/{ProjectId}/tests/{TestId}/automations", "GET",
		Summary = "Returns the list of automations in a test",
		Notes = "The authenticating user must have the <i>Read</i> privilege for <i>Test Library</i>.")]
	public class RequestAutomationsAll : IRequestAll,
		IProjectSpecificDto,
		IReturn<ResponseAutomationCollection>
	{
		#region URL Path Parameters

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the automated test",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		[ApiMember(Name = "TestId", Description = "The ID of the test that contains automations",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int TestId { get; set; }

		#endregion

		#region URL Query Parameters

		/// <summary>
		/// Nullable, so an absent query value stays null instead of reading 0.
		/// </summary>
		[ApiMember(Name = "Offset", Description = "The number of automations to skip before counting the returned automations",
			ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Offset { get; set; }

		/// <summary>
		/// Nullable for the same reason as Offset.
		/// </summary>
		[ApiMember(Name = "Limit", Description = "The maximum number of automations to return",
			ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Limit { get; set; }

		/// <summary>
		/// Null when the query string has no filter.
		/// </summary>
		[ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of automations",
			ParameterType = "query", DataType = "string", IsRequired = false)]
		public string Filter { get; set; }

		#endregion
	}
}
