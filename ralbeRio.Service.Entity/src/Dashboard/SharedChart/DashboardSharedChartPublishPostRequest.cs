/*
 * POST request to publish a dashboard chart, selected by project and page item id from the path,
 * where both members are required integers. Unlike its sibling requests, it declares no IReturn or
 * IReturnVoid, so this class does not fix the reply type.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard.SharedChart
{
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/projects/{ProjectId}/dashboards/charts/{PageItemId}/publish", "POST")]
    public class DashboardSharedChartPublishPostRequest : IRequestDto, IProjectSpecificDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "PageItemId", IsRequired = true)]
        [ApiMember(Name = "PageItemId", ParameterType = "path", IsRequired = true)]
        public int PageItemId { get; set; }
    }
}
