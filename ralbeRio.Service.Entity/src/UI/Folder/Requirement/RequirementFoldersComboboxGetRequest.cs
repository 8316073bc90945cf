/*
 * Describes the query that fills a requirement folder combobox, answered with a ComboboxResponse.
 * ProjectId comes from the path. Every other member comes from the query string: a filter text or
 * saved filter id, folder and release scope, a search pair, up to three grouping field/value pairs
 * and an inactive switch. Each marker interface on the class matches one of these groups of
 * members.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Folder.Requirement
{
    /// <summary>
    /// All query members are optional, so any of them can arrive null; only ProjectId is required.
    /// </summary>
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/folders/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementFoldersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>, IFilterIdDto, IFolderIdDto, IReleaseDto, IReleaseIdDto, ISearchDto, IGroupingDto, IShowInactiveDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Filter is free text, while FilterId below is a nullable id.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
        /// <summary>
        /// ShowInactive is bool? here, so an omitted query value stays null rather than false; the
        /// FolderName combobox request uses a plain bool instead.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }
        /// <summary>
        /// FolderId and ReleaseId are nullable ints, so an omitted query value stays null instead
        /// of becoming 0.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
        public int? FolderId { get; set; }
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the defect belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }
        /// <summary>
        /// ReleaseType is a string carried alongside ReleaseId.
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the defect belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }
        /// <summary>
        /// SearchWhere and SearchWhat form one search pair, and either may be null.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }
        /// <summary>
        /// Grouping arrives as three numbered field/value pairs; for example
        /// ?GroupingField1=A&amp;GroupingValue1=B fills only the first pair and leaves the other
        /// four members null.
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
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", Description = "Third field name for grouping", ParameterType = "query")]
        public string GroupingField3 { get; set; }
        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", Description = "Third value for grouping", ParameterType = "query")]
        public string GroupingValue3 { get; set; }
    }
}
