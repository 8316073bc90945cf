/*
 * Describes the GET request that lists a project's dashboard charts, answered with
 * DashboardChartsListResponse; ProjectId comes from the path and an optional Name from the query
 * string.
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
    [Route("/ui/projects/{ProjectId}/dashboards/charts/all", "GET")]
    public class DashboardChartsGetRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardChartsListResponse>
    {
        [DataMember(Name = nameof(ProjectId), IsRequired = true)]
        [ApiMember(Name = nameof(ProjectId), ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = nameof(Name), IsRequired = false)]
        [ApiMember(Name = nameof(Name), ParameterType = "query", IsRequired = false)]
        public String Name { get; set; }
    }
}
