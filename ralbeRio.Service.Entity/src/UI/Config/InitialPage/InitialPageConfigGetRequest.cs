/*
 * Describes the GET call that loads the settings for a project's initial page, answered with an
 * InitialPageConfigResponse. The route notes require the project to exist and the caller to hold
 * Read privilege for Projects.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.InitialPage
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/initialpage/config", "GET",
        Summary = @"Returns a list of configurations",
        Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Projects.")]
    public class InitialPageConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<InitialPageConfigResponse>
    {
        /// <summary>
        /// Taken from the {ProjectId} route segment, and it is the only input the call accepts.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
