/*
 * Request DTO for listing a project's hosts with a GET. Its only input is the project ID from the
 * path, and its typed reply is a ResponseHostCollection of ID and name pairs.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.Hosts
{
	[ApiAttribute]
	[DataContract]
	[Route("/projects/{ProjectId}/hosts", "GET", Summary = "Get all hosts from specified project", Notes = "The project with the specified ID must exist.")]
    public class HostGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseHostCollection>
    {
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The ID of the project")]
		[DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
