/*
 * Describes the GET request that lists the releases of one project, as a data-contract DTO that
 * ServiceStack binds from the route path and query string. ProjectId comes from the path; every
 * other member is an optional query parameter for paging, filtering, search, sorting, up to three
 * grouping levels, release scope and output format. Each marker interface it declares covers a
 * subset of these properties, and IReturn ties the request to the collection response type.
 */
namespace ralbeRio.Service.Entity.UI.Release
{
    using System.Collections.Generic;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Domain;

    using ServiceStack.ServiceHost;

    using System.Runtime.Serialization;

    /// <summary>
    /// The route binds {ProjectId} from the path, and the literal all segment sits where the by-id
    /// route in the same namespace has its {Id} placeholder. IReturn names
    /// ResponseReleasesCollection as the reply type for typed clients.
    /// </summary>
    [DataContract]
    [Api(Description = "Release service")]
    [RouteAttribute("/ui/projects/{ProjectId}/releases/all", "GET", Summary = "Get list of all releases", Notes = "*release service notes*")]
    [EntityCodeSpecificRequest(EntityCode.Release)]
    public class ReleaseGetAllRequest : IProjectSpecificDto,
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
        IReleaseIdDto,
        IShowInactiveDto,
        IOutputFormatDto,
        IRelatedTo<ZALNETIA.Common.Domain.Release>
    {
        /// <summary>
        /// Marked required both in the data contract and in the API metadata, and declared as a
        /// path parameter rather than a query one.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so an omitted Offset stays null and can be told apart from an explicit 0.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// Also nullable, so Limit=0 and no Limit at all arrive as different values.
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Plain bool, so a request without this parameter reads as false.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Nullable bool with three states: true, false, or null when the query leaves it out.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        //IFilterDto implementation
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// FilterId sits beside the free-text Filter, and both are optional, so a request may carry
        /// either, both or neither.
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
        /// SearchWhat pairs with SearchWhere; each is a separate query string, and either may be
        /// null.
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
        /// Grouping comes as up to three field/value pairs; each value goes with the field of the
        /// same number, and unused levels stay null.
        /// </summary>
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

        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the release belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }

        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the release belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }

        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved", ParameterType = "query")]
        public string OutputFormat { get; set; }
    }

}
