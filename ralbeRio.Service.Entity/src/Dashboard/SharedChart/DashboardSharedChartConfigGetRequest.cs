/*
 * GET request for a shared chart's configuration by token, answered with a DashboardChartResponse.
 * It carries no project id and implements INoAuthDto, and the Guid token in the query string is
 * its only input.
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
    [Route("/ui/sharedcharts/config", "GET")]
    public class DashboardSharedChartConfigGetRequest : IRequestDto, IReturn<DashboardChartResponse>, INoAuthDto
    {
        [DataMember(Name = "Token", IsRequired = true)]
        [ApiMember(Name = "Token", ParameterType = "query", IsRequired = true)]
        public Guid Token { get; set; }
    }
}
