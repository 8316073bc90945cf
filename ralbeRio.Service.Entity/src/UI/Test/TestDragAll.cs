using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Test
{
    /// <summary>
    /// POST counterpart of TestGetAllRequest, mapped to the "getall" path so the same list options
    /// can travel in a request body instead of the query string. Its members, names and interfaces
    /// mirror TestGetAllRequest one for one, so a field added, renamed or retyped there has to
    /// change here too, or the two routes will accept different options. The DataMember and
    /// ApiMember names are the wire names clients send, so renaming a property is safe only while
    /// those Name values stay the same. Offset and Limit are nullable, which lets the handler tell
    /// an omitted value from an explicit zero. ShowInactive is likewise nullable, while
    /// SaveSettings and IncludeLinkedItems are plain bools that fall back to false when absent. The
    /// grouping members come in field and value pairs numbered one to three, and a value is read
    /// together with the field of the same number. ProjectId is a required path segment. The route
    /// has no Id segment, so this request always covers a list of tests rather than one.
    /// </summary>
    [DataContract]
    [Api("Test service")]
    [Route("/ui/projects/{ProjectId}/tests/getall",
        "POST",
        Notes = "*test service notes*",
        Summary = "Get list of tests")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestDragAll : IGroupingDto, IFilterDto, IFolderIdDto, IReleaseDto, IReleaseIdDto, ISearchDto, ISortingDto, IFilterIdDto, IProjectSpecificDto, IRequestAll, IRequestDto, IReturn<TestCollectionResponse>, IShowInactiveDto, IOutputFormatDto, IRelatedTo<ZALNETIA.Common.Domain.Test>, IIncludeLinkedItemsDto
    {
        /// <summary>
        /// Project that contains the object.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Offset from the first object.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// Number of items in the response.
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }
        /// <summary>
        /// This flag specifies whether we need to save the filters and sortings
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// This flag indicates whether we need to hide inactive items in response.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }
        /// <summary>
        /// Provides filter for result response.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// The Filter ID
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        // Specific fields of tests from here.
        /// <summary>
        /// This property represents the folder displayed in the tree where objects are arranged
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Id of the release the test belongs to
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the test belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }

        /// <summary>
        /// Type of the release the test belongs to. Valid values: Test Phase, Test Cycle, Test Set.
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the test belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// Where to search
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        /// <summary>
        /// The text to search
        /// </summary>
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Represents sorting fields names. Usually response objects should be sorted by this fields
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// The first field name for grouping
        /// </summary>
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", Description = "First field name for grouping", ParameterType = "query")]
        public string GroupingField1 { get; set; }

        /// <summary>
        /// The first field value for grouping
        /// </summary>
        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", Description = "First value for grouping", ParameterType = "query")]
        public string GroupingValue1 { get; set; }

        /// <summary>
        /// The second field name for grouping
        /// </summary>
        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", Description = "Second field name for grouping", ParameterType = "query")]
        public string GroupingField2 { get; set; }

        /// <summary>
        /// The second field value for grouping
        /// </summary>
        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", Description = "Second value for grouping", ParameterType = "query")]
        public string GroupingValue2 { get; set; }

        /// <summary>
        /// The third field name for grouping
        /// </summary>
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", Description = "Third field name for grouping", ParameterType = "query")]
        public string GroupingField3 { get; set; }

        /// <summary>
        /// The third field value for grouping
        /// </summary>
        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", Description = "Third value for grouping", ParameterType = "query")]
        public string GroupingValue3 { get; set; }

        /// <summary>
        /// Applicable to resources that return information in a file. Specified in that file information must be saved.
        /// If flag value is X response will be processed, serialized but will not be sent to client (it can be extracted from context response)
        /// Otherwise response can be serialized in the specified format and can be either set as response stream or as file path.
        /// </summary>
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved", ParameterType = "query")]
        public string OutputFormat { get; set; }

        /// <summary>
        /// Specifies if all linked items of selected tests need to be included or not
        /// </summary>
        [DataMember(Name = "IncludeLinkedItems")]
        [ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
        public bool IncludeLinkedItems { get; set; }
    }
}
