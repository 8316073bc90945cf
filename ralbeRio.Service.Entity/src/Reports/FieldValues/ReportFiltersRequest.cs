/*
 * ServiceStack binds this request DTO for GET
 * /ui/projects/{ProjectId}/reports/{EntityCode}/filters/combobox and answers it with a
 * ComboboxResponse. It carries the same path values and all-projects flags as the fields request,
 * without the status and form options.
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
    [Route("/ui/projects/{ProjectId}/reports/{EntityCode}/filters/combobox", "GET", Summary=@"Get list of filters for a report")]
    public class ReportFiltersRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Both path values are required in the contract. A URL such as
        /// /ui/projects/7/reports/X/filters/combobox binds ProjectId to 7 and EntityCode to "X".
        /// </summary>
        [DataMember(Name="ProjectId", IsRequired=true)]
        [ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId { get; set; }

        [DataMember(Name="EntityCode", IsRequired=true)]
        [ApiMember(Name="EntityCode", ParameterType="path", IsRequired=true)]
        public string EntityCode { get; set; }

        /// <summary>
        /// An omitted flag binds as false.
        /// </summary>
        [DataMember(Name="AllProjects", IsRequired=false)]
        [ApiMember(Name="AllProjects", ParameterType="query", IsRequired=false)]
        public bool AllProjects { get; set; }

        [DataMember(Name="AllActiveProjects", IsRequired=false)]
        [ApiMember(Name="AllActiveProjects", ParameterType="query", IsRequired=false)]
        public bool AllActiveProjects { get; set; }
    }
}
