/*
 * Declares the ServiceStack GET request for a project's shared-charts route, which is answered
 * with a collection response of shared chart responses.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Dashboard.SharedChart.Response;
using ralbeRio.Service.Entity.Common;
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
    public class DashboardSharedChartGetAllRequest : IRequestDto, IProjectSpecificDto, IReturn<CollectionResponseBase<DashboardSharedChartResponse>>
    {
        /// <summary>
        /// Filled from the {ProjectId} route segment and marked required in both the data contract
        /// and the API metadata, so a call must name the project whose charts it lists.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
