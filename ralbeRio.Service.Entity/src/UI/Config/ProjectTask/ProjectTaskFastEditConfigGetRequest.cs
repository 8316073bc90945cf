/*
 * Describes the GET call for the project task fast-edit configuration. Typed clients expect a
 * ListingConfigResponse, and the only input is the project ID from the path.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.ProjectTask
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks/fastedit/config", "GET")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
    public class ProjectTaskFastEditConfigGetRequest : IReturn<ListingConfigResponse>, IRequestDto, IProjectSpecificDto
    {
        /// <summary>
        /// Taken from the {ProjectId} route segment.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
