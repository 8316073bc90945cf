/*
 * GET request for the drill-down rows of a shared chart, answered with a
 * DashboardDrillDownDataResponse. The Guid token in the query identifies the chart. The request
 * implements INoAuthDto and carries no project id.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Dashboard.Response;
using ServiceStack.ServiceHost;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard.SharedChart
{
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/sharedcharts/drilldown/data", "GET")]
    public class DashboardSharedChartDrilldownDataGetRequest : IRequestDto, INoAuthDto, IReturn<DashboardDrillDownDataResponse>
    {
        [DataMember(Name = "Token", IsRequired = true)]
        [ApiMember(Name = "Token", ParameterType = "query", IsRequired = true)]
        public Guid Token { get; set; }

        /// <summary>
        /// Optional category that narrows the rows. It is null when the query omits it.
        /// </summary>
        [DataMember(Name = "SelectedCategory", IsRequired = false)]
        [ApiMember(Name = "SelectedCategory", ParameterType = "query", IsRequired = false)]
        public string SelectedCategory { get; set; } 
    }
}
