/*
 * Request DTO for a POST that sends a project's list of test runner field names, with the project
 * ID bound from the URL path; nothing is returned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.Fields
{
	/// <summary>
	/// Uses the same path as TestRunTestFieldGetRequest, so the HTTP verb alone decides which of
	/// the two DTOs a call binds to.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	[Route("/projects/{ProjectId}/testrunner/fields", "POST", Summary = "Updates of fields", Notes = "The project with the specified ID must exist.")]
    public class TestFieldPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
		/// <summary>
		/// Not marked required, so a body without Fields leaves this list null rather than empty.
		/// </summary>
		[DataMember(Name = "Fields")]
		[System.ComponentModel.Description("An array of fields")]
        public List<string> Fields { get; set; }

		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The ID of the project")]
		[DataMember(Name = "ProjectId", IsRequired = true)]
		public int ProjectId { get; set; }
		}
}
