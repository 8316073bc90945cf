/*
 * Holds the path parameters shared by the GET, DELETE, PATCH, POST and PUT automation requests,
 * which all derive from this class. Because of that, all five bind project, test and agent from
 * the same route in the same way.
 */
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Automations
{
	[Api("Automation Service")]
	public class RequestAutomationByAgentBase : IRequestDto, IProjectSpecificDto
	{
		#region URL Path Parameters

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the automated tests",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		[ApiMember(Name = "TestId", Description = "The ID of the test that contains the automation",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int TestId { get; set; }

		/// <summary>
		/// The routes bind this with a trailing wildcard, so an agent name that contains slashes is
		/// captured whole.
		/// </summary>
		[ApiMember(Name = "Agent", Description = "The agent (test runner) you use to run the automated test",
			ParameterType = "path", DataType = "string", IsRequired = true)]
		public string Agent { get; set; }

		#endregion
	}
}
