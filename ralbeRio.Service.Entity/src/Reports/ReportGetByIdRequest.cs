/*
 * Declares a GET request that ServiceStack binds from the route path, carrying a project key and
 * report key and naming a single-report response type.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    /// <summary>
    /// Reads one report by Id within the path project.
    /// </summary>
    [DataContract]
    [Api(Description=@"Report service")]
    [Route("/ui/projects/{ProjectId}/reports/{Id}", "GET", Summary=@"Get report")]
    public class ReportGetByIdRequest : IRequestById<int>, IProjectSpecificDto, IReturn<ReportResponseSingle>, IRelatedTo<CrView>, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// Bound from the {ProjectId} path segment and marked required in both the data contract
        /// and API metadata.
        /// </summary>
        [DataMember(Name="ProjectId", IsRequired=true)]
        [ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from the {Id} path segment; the same route under DELETE binds to
        /// ReportDeleteRequest instead.
        /// </summary>
        [DataMember(Name="Id", IsRequired=true)]
        [ApiMember(Name="Id", ParameterType="path", IsRequired=true)]
        public int Id { get; set; }
    }
}
