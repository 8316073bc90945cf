/*
 * ServiceStack binds this request DTO for GET
 * /ui/projects/{ProjectId}/reports/{EntityCode}/linkeditems/combobox, which returns a
 * ComboboxResponse of linked items for one report entity in one project.
 */
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Reports.FieldValues
{
    [DataContract]
    [Api(Description = @"Report service")]
    [Route("/ui/projects/{ProjectId}/reports/{EntityCode}/linkeditems/combobox", "GET", Summary = @"Get list of allowed linked items for a report")]
    public class ReportLinkedItemsRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", ParameterType = "path", IsRequired = true)]
        public string EntityCode { get; set; }

        /// <summary>
        /// This is the single optional query flag. It binds as false unless the query string sets
        /// it, as in ?AdHocRelease=true.
        /// </summary>
        [DataMember(Name = "AdHocRelease", IsRequired = false)]
        [ApiMember(Name = "AdHocRelease", ParameterType = "query", IsRequired = false)]
        public bool AdHocRelease { get; set; }
    }
}
