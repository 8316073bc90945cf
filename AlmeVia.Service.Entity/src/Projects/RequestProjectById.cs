/*
 * Describes the GET request for one project, taking ProjectId from the route path and naming
 * ResponseProjectSingle as the reply through IReturn.
 */
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Projects
{
    [Api("Project Service")]
    [Route("/api/v1/projects/{ProjectId}", "GET", Summary = "Returns information on a single project", Notes = "The project with the specified ID must exist.\nThe authenticating user must have rights to access the project.")]
    public class RequestProjectById : IProjectSpecificDto, IReturn<ResponseProjectSingle>, IRequestDto
    {
        /// <summary>
        /// Verb limits this documented parameter to GET, the only verb the route declares.
        /// </summary>
        [ApiMember(Name = "ProjectId", DataType = "int",
            Description = "The ID of the project you need to get",
            IsRequired = true, ParameterType = "path", Verb = "GET")]
        public int ProjectId { get; set; }
    }
}
