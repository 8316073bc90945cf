/*
 * Describes the GET request for a named dashboard in a project, answered with
 * DashboardDefinitionResponse; the dashboard is chosen by the DashboardName query parameter rather
 * than by a path segment.
 */
using System;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Dashboard.Response;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard
{
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/projects/{ProjectId}/dashboards", "GET")]
    public class DashboardDefinitionGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardDefinitionResponse>
    {
        [DataMember(Name = nameof(ProjectId), IsRequired = true)]
        [ApiMember(Name = nameof(ProjectId), ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Required in both the data contract and the API metadata, unlike most query values in
        /// these requests.
        /// </summary>
        [DataMember(Name = nameof(DashboardName), IsRequired = true)]
        [ApiMember(Name = nameof(DashboardName), ParameterType = "query", IsRequired = true)]
        public String DashboardName { get; set; }

        /// <summary>
        /// An omitted LoadData leaves this bool false.
        /// </summary>
        [DataMember(Name = nameof(LoadData), IsRequired = false)]
        [ApiMember(Name = nameof(LoadData), ParameterType = "query", IsRequired = false)]
        public bool LoadData { get; set; }
    }
}
