using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.Entity.UI.Folder.Release
{
    /// <summary>
    ///  Lists folders of the release, filtered by different parameters
    /// </summary>
    /// <remarks>Filter - contains values to filter by;
    ///SearchWhere - where should we search (all together or name first, than description, release type or custom fields);
    ///SearchWhat - what should we search;
    ///FolderId, FilterId and ReleaseType - what entity is displayed on UI at the time. We can't use only FilterId, because this Id can be user filter Id or qf_PredefinedFilters Id.
    /// </remarks>
    [DataContract]
    [Api(Description = "Folder service")]
    [Route("/ui/projects/{ProjectId}/releases/folders/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseFoldersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>, IFilterIdDto, IFolderIdDto, IReleaseDto, IReleaseIdDto, ISearchDto, IGroupingDto, IShowInactiveDto
    {
        /// <summary>
        /// Unique identifier of the project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path", Description = "The Id of the project")]
        public int ProjectId
        {
            // ProjectId is bound from the {ProjectId} route segment, so it is always present when
            // the route matches; IsRequired also makes the data contract reject a body without it.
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
            // Filter is passed as a raw string and is not parsed here, so any format rules belong
            // to the handler that reads it.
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
            // ShowInactive is nullable, so an omitted query value stays null and the handler can
            // tell it apart from an explicit false.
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
            // FilterId alone cannot identify the view, because it may be either a user filter id
            // or a predefined filter id; it is read together with FolderId and ReleaseType.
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
            // FolderId is nullable, so a missing query value stays null and is never turned into
            // folder 0.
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
            // ReleaseId is optional and nullable, so the handler sees null when the query string
            // omits it.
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
            // ReleaseType comes in as free text with no validation attribute here, so the consumer
            // has to handle unknown or empty values.
            get;
            set;
        }

        /// <summary>
        /// Where should we search from (name, description)
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere
        {
            // SearchWhere picks which fields are searched, and it only has an effect together with
            // SearchWhat.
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
            // The grouping fields come in field/value pairs, 1 to 3. A value means nothing without
            // the field of the same number, so renumbering either member breaks the pairing that
            // IGroupingDto expects.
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
