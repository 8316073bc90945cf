/*
 * ServiceStack binds this request DTO for GET /ui/projects/{ProjectId}/reports/releases/combobox,
 * which returns a ComboboxResponse. Unlike the field and filter lookups, its route has no
 * EntityCode, so only the project id comes from the path and every other value is an optional
 * query flag.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports.FieldValues
{
    [DataContract]
    [Api(Description=@"Report service")]
    [Route("/ui/projects/{ProjectId}/reports/releases/combobox", "GET", Summary=@"Get list of releases for a report")]
    public class ReportReleasesRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name="ProjectId", IsRequired=true)]
        [ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId { get; set; }

        [DataMember(Name="AllProjects", IsRequired=false)]
        [ApiMember(Name="AllProjects", ParameterType="query", IsRequired=false)]
        public bool AllProjects { get; set; }

        [DataMember(Name="AllActiveProjects", IsRequired=false)]
        [ApiMember(Name="AllActiveProjects", ParameterType="query", IsRequired=false)]
        public bool AllActiveProjects { get; set; }

        /// <summary>
        /// The flag is non-nullable, so omitting it binds false. ReportProjectsRequest takes its
        /// matching skip flag as bool? instead.
        /// </summary>
        [DataMember(Name="SkipAllReleases", IsRequired=false)]
        [ApiMember(Name="SkipAllReleases", ParameterType="query", IsRequired=false)]
        public bool SkipAllReleases { get; set; }
    }
}
