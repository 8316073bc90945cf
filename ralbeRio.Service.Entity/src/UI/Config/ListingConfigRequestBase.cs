/*
 * Shared query shape for requests that fetch a listing configuration. It takes a required project
 * from the path plus an optional filter, folder, release, text search and up to three grouping
 * levels from the query string. Derived requests inherit these members and the
 * ListingConfigResponse return type.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config
{
    /// <summary>
    /// Implementing IReturn&lt;ListingConfigResponse&gt; lets typed ServiceStack clients receive a
    /// ListingConfigResponse for this request or any subclass.
    /// </summary>
    public class ListingConfigRequestBase : IRequestDto, IProjectSpecificDto, IReturn<ListingConfigResponse>, IGroupingDto, ISearchDto, IFilterIdDto, IFolderIdDto, IReleaseIdDto
    {
        /// <summary>
        /// Required and bound from the path segment, unlike every other member here, which comes
        /// from the query string.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, like FolderId and ReleaseId, so an omitted filter, folder or release stays
        /// null rather than becoming 0.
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
        /// SearchWhere names where to look and SearchWhat gives the text to look for; both are
        /// optional strings.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// The grouping members come in field and value pairs numbered 1 to 3, for example
        /// GroupingField1 with GroupingValue1, with one pair per grouping level.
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
