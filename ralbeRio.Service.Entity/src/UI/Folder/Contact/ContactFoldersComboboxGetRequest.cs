/*
 * Query for the folder list shown in the contacts combobox. ProjectId is the only required value
 * and comes from the path; every other property is an optional query-string parameter.
 * Implementing IFilterIdDto, IFolderIdDto and the other listed interfaces lets this request be
 * used wherever those interfaces are expected. The reply is a ComboboxResponse.
 */
namespace ralbeRio.Service.Entity.UI.Folder.Contact
{
    using ZALNETIA.Common.Constants;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using System.Runtime.Serialization;

    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/contacts/folders/combobox", "GET", Summary = "Returns the list of folders of the contacts", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the contacts that is stored in the folder.")]
    [EntityCodeSpecificRequest(EntityCode.Contact)]
    public class ContactFoldersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>, IFilterIdDto, IFolderIdDto, IReleaseDto, IReleaseIdDto, ISearchDto, IGroupingDto, IShowInactiveDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Free-text filter kept as a raw string; it is a separate parameter from the numeric
        /// FilterId, and nothing here relates the two.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Nullable, so an omitted ShowInactive stays null and can be told apart from an explicit
        /// false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// FilterId, FolderId and ReleaseId are nullable ints; each stays null when its query key
        /// is absent, so zero remains a distinct, explicit value.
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
        /// ReleaseType is a free string that is neither parsed nor checked against ReleaseId here.
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the defect belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat form a pair, one naming where to look and the other the text
        /// to look for; either may be null on its own.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Grouping arrives as up to three field/value pairs numbered 1 to 3; a query that sends
        /// only GroupingField1 and GroupingValue1 fills the first pair and leaves the other four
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
        /// Nothing here requires the pairs to be filled in order, or both halves of a pair to be
        /// present.
        /// </summary>
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", Description = "Third field name for grouping", ParameterType = "query")]
        public string GroupingField3 { get; set; }

        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", Description = "Third value for grouping", ParameterType = "query")]
        public string GroupingValue3 { get; set; }
    }
}
