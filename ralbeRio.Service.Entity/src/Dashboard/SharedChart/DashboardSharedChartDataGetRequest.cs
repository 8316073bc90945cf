/*
 * GET request for a shared chart's data by token, answered with a DashboardChartDataResponse. Like
 * the config request, it has no project id, implements INoAuthDto and takes the query-string Guid
 * as its only input.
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
    [Route("/ui/sharedcharts/data", "GET")]
    public class DashboardSharedChartDataGetRequest : IRequestDto, IReturn<DashboardChartDataResponse>, INoAuthDto
    {
        [DataMember(Name = "Token", IsRequired = true)]
        [ApiMember(Name = "Token", ParameterType = "query", IsRequired = true)]
        public Guid Token { get; set; }
    }
}
