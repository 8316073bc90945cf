/*
 * PATCH request that changes a shared chart, located by the project and token from the path, and
 * returns no body. Both body members are nullable or reference types, so each one stays null when
 * the body omits it.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard.SharedChart
{
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/projects/{ProjectId}/dashboards/sharedcharts/{Token}", "PATCH")]
    public class DashboardSharedChartPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Token", IsRequired = true)]
        [ApiMember(Name = "Token", ParameterType = "path", IsRequired = true)]
        public Guid Token { get; set; }

        /// <summary>
        /// Nullable, so null means no value was sent, which is distinct from false.
        /// </summary>
        [DataMember(Name = "IsActive")]
        public bool? IsActive { get; set; }

        [DataMember(Name = "ChartCaption")]
        public string ChartCaption { get; set; }
    }
}
