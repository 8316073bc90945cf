/*
 * DELETE request that removes a shared chart identified by project and token, both bound from the
 * URL path. It returns no body.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard.SharedChart
{
    [DataContract]
    [Api(Description = "Defect service")]
    [Route("/ui/projects/{ProjectId}/dashboards/sharedcharts/{Token}", "DELETE")]
    public class DashboardSharedChartDeleteRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The path segment has to be a well-formed Guid to bind to this member.
        /// </summary>
        [DataMember(Name = "Token", IsRequired = true)]
        [ApiMember(Name = "Token", ParameterType = "path", IsRequired = true)]
        public Guid Token { get; set; }
    }
}
