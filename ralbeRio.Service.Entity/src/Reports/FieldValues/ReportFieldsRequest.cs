/*
 * ServiceStack binds this request DTO for GET
 * /ui/projects/{ProjectId}/reports/{EntityCode}/fields, and IReturn tells typed clients to expect
 * a ReportFieldCollectionResponse. The two path segments fill ProjectId and EntityCode, and every
 * other property comes from the query string.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports.FieldValues
{
    [DataContract]
    [Api(Description=@"Report service")]
    [Route("/ui/projects/{ProjectId}/reports/{EntityCode}/fields", "GET", Summary=@"Get list of avaliable fields for a report")]
    public class ReportFieldsRequest : IRequestDto, IProjectSpecificDto, IReturn<ReportFieldCollectionResponse>
    {
        [DataMember(Name="ProjectId", IsRequired=true)]
        [ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId { get; set; }

        [DataMember(Name="EntityCode", IsRequired=true)]
        [ApiMember(Name="EntityCode", ParameterType="path", IsRequired=true)]
        public string EntityCode { get; set; }

        /// <summary>
        /// The query flags are plain bools, so an omitted flag binds as false. For example,
        /// ...?AllActiveProjects=true sets that flag and leaves AllProjects and WithStatusFields
        /// false.
        /// </summary>
        [DataMember(Name="AllProjects", IsRequired=false)]
        [ApiMember(Name="AllProjects", ParameterType="query", IsRequired=false)]
        public bool AllProjects { get; set; }

        [DataMember(Name="AllActiveProjects", IsRequired=false)]
        [ApiMember(Name="AllActiveProjects", ParameterType="query", IsRequired=false)]
        public bool AllActiveProjects { get; set; }

        [DataMember(Name="WithStatusFields", IsRequired=false)]
        [ApiMember(Name="WithStatusFields", ParameterType="query", IsRequired=false)]
        public bool WithStatusFields { get; set; }

        /// <summary>
        /// This is the only optional query value that is not a flag. It stays null when the URL
        /// does not carry it.
        /// </summary>
        [DataMember(Name="FormName", IsRequired=false)]
        [ApiMember(Name="FormName", ParameterType="query", IsRequired=false)]
        public string FormName { get; set; }
    }
}
