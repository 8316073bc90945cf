/*
 * Request DTO for a GET of a project's test runner fields, answered with a
 * ResponseTestFieldCollection. The project ID comes from the path, and an optional AllFields flag
 * comes from the query string.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.Fields
{
	[ApiAttribute]
	[DataContract]
	[Route("/projects/{ProjectId}/testrunner/fields", "GET", Summary = "Returns a list of fields of the specified item", Notes = "The project with the specified ID must exist.")]
    public class TestRunTestFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseTestFieldCollection>
    {
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The ID of the project")]
		[DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

    /// <summary>
    /// Optional query parameter; when the query string omits it, the bool keeps its default of
    /// false.
    /// </summary>
    [ApiMember(Name = "AllFields", ParameterType = "query", Description = "Specifies how fields must be returns")]
    [DataMember(Name = "AllFields")]
    public bool AllFields { get; set; }
  }
}
