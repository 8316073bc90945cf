/*
 * Describes the GET call that asks for one project's dashboard settings. ServiceStack fills
 * ProjectId from the URL, and typed clients expect a DashboardConfigResponse in return.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.Dashboard
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/dashboards/config", "GET",
       Summary = @"Config for dashboards")]
    public class DashboardConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardConfigResponse>
    {
        /// <summary>
        /// Taken from the {ProjectId} segment of the route.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
