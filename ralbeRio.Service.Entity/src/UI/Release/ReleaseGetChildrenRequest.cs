/*
 * Describes the GET request for the child releases under one parent release in a project, bound by
 * ServiceStack from the path and query string. ProjectId and ParentReleaseId come from the path
 * and are required; the other members are optional query parameters for paging, filtering, search,
 * sorting, three grouping levels and release scope. It returns the same collection type as the
 * all-releases request and repeats most of its members. It has no OutputFormat, declares neither
 * IShowInactiveDto nor IRelatedTo, and keeps ShowInactive as a plain bool, so an omitted value
 * reads as false.
 */
namespace ralbeRio.Service.Entity.UI.Release
{
    using System.Collections.Generic;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    using System.Runtime.Serialization;

    /// <summary>
    /// The parent id is a path segment between releases and children, so each parent release has
    /// its own URL. IReturn names ResponseReleasesCollection as the reply type for typed clients.
    /// </summary>
    [DataContract]
    [Api(Description = "Release service")]
    [RouteAttribute("/ui/projects/{ProjectId}/releases/{ParentReleaseId}/children", "GET", Summary = "Get child items of release")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseGetChildrenRequest : IProjectSpecificDto,
        IRequestAll,
        IRequestDto,
        IReturn<ResponseReleasesCollection>,
        IFilterDto,
        IFilterIdDto,
        IFolderIdDto,
        ISearchDto,
        ISortingDto,
        IGroupingDto,
        IReleaseDto,
        IReleaseIdDto
    {
        /// <summary>
        /// ProjecId route parameter
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Offset
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// Limit
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Save settings
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Required Release's ParentRelease ID
        /// </summary>
        [DataMember(Name = "ParentReleaseId", IsRequired = true)]
        [ApiMember(Name = "ParentReleaseId", ParameterType = "path", IsRequired = true)]
        public int ParentReleaseId { get; set; }

        /// <summary>
        /// Show inactive
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool ShowInactive { get; set; }

        //IFilterDto implementation
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// FilterId is nullable and independent of the Filter string, so either, both or neither
        /// may be sent.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        //IFolderIdDto implementation
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
        public int? FolderId { get; set; }

        //ISearchDto implementation
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        /// <summary>
        /// SearchWhat pairs with SearchWhere; both are plain strings and stay null when omitted.
        /// </summary>
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        //ISortingDto implementation
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        //IGroupingDto implementation
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", Description = "First field name for grouping", ParameterType = "query")]
        public string GroupingField1 { get; set; }

        /// <summary>
        /// Value for the first grouping level; it goes with GroupingField1, and unused levels stay
        /// null.
        /// </summary>
        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", Description = "First value for grouping", ParameterType = "query")]
        public string GroupingValue1 { get; set; }

        /// <summary>
        /// Field for the second grouping level, read together with GroupingValue2.
        /// </summary>
        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", Description = "Second field name for grouping", ParameterType = "query")]
        public string GroupingField2 { get; set; }

        /// <summary>
        /// Second value, left null unless a second grouping level is requested.
        /// </summary>
        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", Description = "Second value for grouping", ParameterType = "query")]
        public string GroupingValue2 { get; set; }

        /// <summary>
        /// Field for the third and deepest grouping level; there is no fourth pair.
        /// </summary>
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", Description = "Third field name for grouping", ParameterType = "query")]
        public string GroupingField3 { get; set; }

        /// <summary>
        /// Third value, left null when the third field is not used.
        /// </summary>
        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", Description = "Third value for grouping", ParameterType = "query")]
        public string GroupingValue3 { get; set; }

        /// <summary>
        /// Optional query value, separate from the required ParentReleaseId path value; being
        /// nullable, it is null when not given.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the release belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }

        /// <summary>
        /// No constraint on its values is declared here, and it is null when the query omits it.
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the release belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }
    }
}
