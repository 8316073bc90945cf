/*
 * POST request that removes a chart, identified by its page item id, from a named dashboard in a
 * project. It returns no body, and only ProjectId is bound from the path.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard
{
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/projects/{ProjectId}/dashboards/removechart", "POST")]
    public class DashboardRemoveChartPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// These body members are not marked required, so a missing value deserializes as zero or
        /// null.
        /// </summary>
        [DataMember(Name = "PageItemId")]
        public int PageItemId { get; set; }

        [DataMember(Name = "DashboardName")]
        public string DashboardName { get; set; }
    }
}
