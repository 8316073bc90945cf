using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Dashboard.Response;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Dashboard
{
    /// <summary>
    /// The request class for Add chart to Dashboard.
    /// </summary>
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/projects/{ProjectId}/dashboards/addchart", "POST")]
    public class DashboardAddChartPostRequest : IRequestDto, IProjectSpecificDto, IReturn<DashboardChartResponse>
    {
        /// <summary>
        /// Gets or sets Project Id.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets Chart Id.
        /// </summary>
        [DataMember(Name = "ChartId")]
        public int ChartId { get; set; }

        /// <summary>
        /// Gets or sets Dashboard Name.
        /// </summary>
        [DataMember(Name = "DashboardName")]
        public string DashboardName { get; set; } 
    }
}
