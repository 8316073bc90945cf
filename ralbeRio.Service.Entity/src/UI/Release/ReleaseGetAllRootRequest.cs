/*
 * Declares the GET request on a project's release collection, whose summary calls the result the
 * root releases, answered with a ResponseReleasesCollection. It bundles paging, filtering by text
 * or saved filter id, folder, search field and term, sorting, up to three grouping levels, release
 * id and type, and an output format. Each bundle backs one of the implemented interfaces, so
 * shared list handling can read it through them. ReleaseDragAll has the same members and
 * interfaces under a POST route.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZALNETIA.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Release
{
    /// <summary>
    /// The route has only the ProjectId placeholder, so every other member binds from the query
    /// string.
    /// </summary>
    [DataContract]
    [Api(Description = "Release service")]
    [Route("/ui/projects/{ProjectId}/releases", "GET", Summary = "Get list of all root releases",
        Notes = "*release service notes*")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Release)]
    public class ReleaseGetAllRootRequest : IProjectSpecificDto, IRequestAll, IRequestDto, IReturn<ResponseReleasesCollection>, IFilterDto, IFilterIdDto,
        IFolderIdDto,
        ISearchDto, ISortingDto, IGroupingDto, IReleaseDto, IReleaseIdDto, IShowInactiveDto, IOutputFormatDto,
        IRelatedTo<ZALNETIA.Common.Domain.Release>
    {
        /// <summary>
        /// Required path value, and the only member that must be present.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable paging start: absent gives null, not 0.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// Nullable page size; for example Limit=25 sets 25, and omitting it leaves null.
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Plain bool, so an absent parameter is false.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Nullable, so true, false and not given stay distinct.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Filter text for IFilterDto, independent of FilterId; both may be null or both set.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Saved filter id for IFilterIdDto, null when absent.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Nullable folder id for IFolderIdDto.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Names where to search; used together with SearchWhat for ISearchDto.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        /// <summary>
        /// The search term; null when not sent.
        /// </summary>
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// List of sort fields for ISortingDto, described as comma-separated and null when omitted.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// First of three fixed grouping pairs for IGroupingDto; each field and value is null when
        /// absent.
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

        /// <summary>
        /// Second-level grouping value, paired with GroupingField2.
        /// </summary>
        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", Description = "Second value for grouping", ParameterType = "query")]
        public string GroupingValue2 { get; set; }

        /// <summary>
        /// Third and last grouping level; no deeper level has a member.
        /// </summary>
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", Description = "Third field name for grouping", ParameterType = "query")]
        public string GroupingField3 { get; set; }

        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", Description = "Third value for grouping", ParameterType = "query")]
        public string GroupingValue3 { get; set; }

        /// <summary>
        /// Nullable release id for IReleaseIdDto.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the release belongs to",
            ParameterType = "query")]
        public int? ReleaseId { get; set; }

        /// <summary>
        /// Release type as free text; no set of values is checked here.
        /// </summary>
        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the release belongs to",
            ParameterType = "query")]
        public string ReleaseType { get; set; }

        /// <summary>
        /// Output format string for IOutputFormatDto, null when not sent.
        /// </summary>
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved",
            ParameterType = "query")]
        public string OutputFormat { get; set; }
    }
}
