/*
 * Query for the folder list shown in the defects combobox. It has the same parameter set as the
 * contacts version but is routed under bugs and tagged with the Defect entity code. ProjectId is
 * the only required value and comes from the path, and every other property is an optional
 * query-string parameter. Implementing the filter, folder, release, search, grouping and
 * show-inactive interfaces lets this request be used wherever those interfaces are expected.
 */
namespace ralbeRio.Service.Entity.UI.Folder.Defect
{
    using ZALNETIA.Common.Constants;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/bugs/folders/combobox", "GET", Summary = "Returns the list of folders of the defects", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the defects that is stored in the folder.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
    public class DefectFoldersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>, IFilterIdDto, IFolderIdDto, IReleaseDto, IReleaseIdDto, ISearchDto, IGroupingDto, IShowInactiveDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Raw filter text from the query string, separate from the numeric FilterId.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Nullable, so null (not sent) differs from an explicit false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// FilterId, FolderId and ReleaseId are nullable ints that stay null when their query keys
        /// are missing, so 0 is a real value rather than a sign of absence.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
        public int? FolderId { get; set; }

        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the defect belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }

        /// <summary>
        /// Kept as a string, not parsed or checked against ReleaseId here.
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the defect belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// SearchWhere names where to look and SearchWhat the text to look for; each may be null
        /// independently of the other.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Up to three grouping levels arrive as numbered field/value pairs; sending only
        /// GroupingField1 and GroupingValue1 fills the first level and leaves the other four
        /// properties null.
        /// </summary>
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", Description = "First field name for grouping", ParameterType = "query")]
        public string GroupingField1 { get; set; }

        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", Description = "First value for grouping", ParameterType = "query")]
        public string GroupingValue1 { get; set; }

        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", Description = "Second field name for grouping", ParameterType = "query")]
        public string GroupingField2 { get; set; }

        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", Description = "Second value for grouping", ParameterType = "query")]
        public string GroupingValue2 { get; set; }

        /// <summary>
        /// No rule here forces the levels to be filled in order or a field to come with its value.
        /// </summary>
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", Description = "Third field name for grouping", ParameterType = "query")]
        public string GroupingField3 { get; set; }

        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", Description = "Third value for grouping", ParameterType = "query")]
        public string GroupingValue3 { get; set; }
    }
}
