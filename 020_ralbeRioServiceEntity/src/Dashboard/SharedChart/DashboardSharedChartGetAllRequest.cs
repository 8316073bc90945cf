using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Dashboard.SharedChart.Response;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard.SharedChart
{
    /// <summary>
    /// Lists a project's shared charts.
    /// </summary>
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/projects/{ProjectId}/dashboards/sharedcharts", "GET")]
    public class DashboardSharedChartGetAllRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardSharedChartResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
