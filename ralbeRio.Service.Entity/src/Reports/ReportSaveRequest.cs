/*
 * ServiceStack binds this request DTO for POST /ui/projects/{ProjectId}/reports/save, which
 * returns a ReportSaveResponse holding an Id. Only ProjectId comes from the path and the rest
 * arrives in the body. Every body member is optional, so absent ints read 0, absent lists and the
 * name read null, and IsPublic reads false.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api(Description=@"Report service")]
    [Route("/ui/projects/{ProjectId}/reports/save", "POST", Summary=@"Save report")]
    public class ReportSaveRequest : IRequestDto, IProjectSpecificDto, IReturn<ReportSaveResponse>, IRelatedTo<CrView>
    {
        [DataMember(Name="ProjectId", IsRequired=true)]
        [ApiMember(Name="ProjectId", ParameterType="path", IsRequired=true)]
        public int ProjectId { get; set; }

        [DataMember(Name="ReportId", IsRequired=false)]
        public int ReportId { get; set; }

        [DataMember(Name="TemplateId", IsRequired=false)]
        public int TemplateId { get; set; }

        [DataMember(Name="ReportName", IsRequired=false)]
        public string ReportName { get; set; }

        /// <summary>
        /// This value is separate from the path ProjectId. Both ints are carried on their own, and
        /// this type does not derive either one from the other.
        /// </summary>
        [DataMember(Name="FormProjectId", IsRequired=false)]
        public int FormProjectId { get; set; }

        [DataMember(Name="ReleaseId", IsRequired=false)]
        public int ReleaseId { get; set; }

        [DataMember(Name="FilterId", IsRequired=false)]
        public int FilterId { get; set; }

        [DataMember(Name="Fields", IsRequired=false)]
        public List<ReportFieldDto> Fields { get; set; }

        /// <summary>
        /// Selections are plain strings here, while ReportResponseSingle returns them as
        /// ReportLinkedItemDto objects with a Value and a Caption.
        /// </summary>
        [DataMember(Name="SelectedLinkedItems", IsRequired=false)]
        public List<string> SelectedLinkedItems { get; set; }

        /// <summary>
        /// The entries keep the order they had when serialized.
        /// </summary>
        [DataMember(Name="SortBy", IsRequired=false)]
        public List<SortByFieldDto> SortBy { get; set; }

        [DataMember(Name="IsPublic", IsRequired=false)]
        public bool IsPublic { get; set; }
    }
}
