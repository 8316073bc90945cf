/*
 * GET request for the drill-down column layout of a shared chart, answered with a
 * DashboardDrillDownDefinitionResponse. It implements INoAuthDto and takes only a Guid token from
 * the query string, whereas the preview variant needs project and chart ids.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common;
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
    [Route("/ui/sharedcharts/drilldown/config", "GET")]
    public class DashboardSharedChartDrilldownConfigGetRequest : IRequestDto, INoAuthDto, IReturn<DashboardDrillDownDefinitionResponse>
    {
        [DataMember(Name = "Token", IsRequired = true)]
        [ApiMember(Name = "Token", ParameterType = "query", IsRequired = true)]
        public Guid Token { get; set; }
    }
}
