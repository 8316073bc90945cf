using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.Entity.UI.Folder.ProjectTask
{
    /// <summary>
    ///  Lists folders of the project's task, filtered by different parameters
    /// </summary>
    /// <remarks>Filter - contains values to filter by;
    ///SearchWhere - where should we search (all together or name first, than description, release type or custom fields);
    ///SearchWhat - what should we search;
    ///FolderId, FilterId and ReleaseType - what entity is displayed on UI at the time. We can't use only FilterId, because this Id can be user filter Id or qf_PredefinedFilters Id.
    /// </remarks>
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/folders/combobox", "GET", Summary = "Returns the list of folders of the project's tasks", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the project's tasks that is stored in the folder.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFoldersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>, IFilterIdDto, IFolderIdDto, IReleaseDto, IReleaseIdDto, ISearchDto, IGroupingDto, IShowInactiveDto
    {
        /// <summary>
        /// Unique identifier of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path", Description = "The Id of the project")]
        public int ProjectId
        {
            // ProjectId is bound from the {ProjectId} route segment and marked required in the
            // data contract.
            get;
            set;
        }

        /// <summary>
        /// Filters description
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter
        {
            // Filter is an unparsed string, so its format is decided entirely by the consumer.
            get;
            set;
        }

        /// <summary>
        /// Show inactive
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive
        {
            // ShowInactive is nullable here, unlike the FolderName combobox, so null means "not
            // specified" rather than false.
            get;
            set;
        }

        /// <summary>
        /// Filter id
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId
        {
            // FilterId cannot identify the view on its own, because it may be a user filter id or
            // a predefined filter id; it is read together with FolderId and ReleaseType.
            get;
            set;
        }

        /// <summary>
        /// Unique identifier of the folder
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
        public int? FolderId
        {
            // FolderId is nullable, so an absent query value stays null instead of becoming 0.
            get;
            set;
        }

        /// <summary>
        /// Unique identifier of the release
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the defect belongs to", ParameterType = "query")]
        public int? ReleaseId
        {
            // ReleaseId is optional and filled only from the query string; it is null when
            // omitted.
            get;
            set;
        }

        /// <summary>
        /// Release type
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the defect belongs to", ParameterType = "query")]
        public string ReleaseType
        {
            // ReleaseType is raw text with no validation attribute, so empty or unknown values
            // reach the handler unchanged.
            get;
            set;
        }

        /// <summary>
        /// Where should we search from (all, name, description, type)
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere
        {
            // SearchWhere picks the fields to search and only matters when SearchWhat is also
            // supplied.
            get;
            set;
        }

        /// <summary>
        /// What should we search (text)
        /// </summary>
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat
        {
            get;
            set;
        }

        #region Grouping Fields

        /// <summary>
        /// First group field
        /// </summary>
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", Description = "First field name for grouping", ParameterType = "query")]
        public string GroupingField1
        { 
            // The grouping fields come in field/value pairs, 1 to 3, as IGroupingDto expects. A
            // value is matched to the field with the same number, so each pair must stay aligned.
            get; 
            set; 
        }

        /// <summary>
        /// First group value
        /// </summary>
        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", Description = "First value for grouping", ParameterType = "query")]
        public string GroupingValue1
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Second group field
        /// </summary>
        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", Description = "Second field name for grouping", ParameterType = "query")]
        public string GroupingField2
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Second group value
        /// </summary>
        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", Description = "Second value for grouping", ParameterType = "query")]
        public string GroupingValue2
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Third group field
        /// </summary>
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", Description = "Third field name for grouping", ParameterType = "query")]
        public string GroupingField3
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Third group value
        /// </summary>
        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", Description = "Third value for grouping", ParameterType = "query")]
        public string GroupingValue3
        { 
            get; 
            set; 
        }

        #endregion 
    }
}
