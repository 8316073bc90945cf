/*
 * Defines the GET request that fetches tests to offer when a new test set is built in a project.
 * Only ProjectId comes from the route, and every other member is an optional query parameter. A
 * bare call such as /ui/projects/5/tests/fornewtestset therefore leaves each nullable member null
 * and the bool SaveSettings false. The members cover paging, filtering, folder and release scope,
 * search, sorting and up to three grouping levels. IReturn declares TestSetItemResponseSingle as
 * the response type for typed clients.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.TestSetItem;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Test
{
    [DataContract()]
    [Api]
    [Route("/ui/projects/{ProjectId}/tests/fornewtestset", "GET", 
        Summary = "Get list of tests for new test set")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestForNewTestSetGetRequest : IRequestAll, IReturn<TestSetItemResponseSingle>, IProjectSpecificDto, ISortingDto, IFilterDto, IFilterIdDto, IFolderIdDto, IReleaseDto, ISearchDto, IGroupingDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so an omitted offset stays null instead of becoming 0.
        /// </summary>
        [DataMember(Name = "Offset", IsRequired = false)]
        [ApiMember(Name = "Offset", ParameterType = "query", IsRequired = false)]
        public int? Offset { get; set; }

        /// <summary>
        /// Nullable like Offset: a query without Limit leaves it null, while Limit=0 arrives as 0.
        /// </summary>
        [DataMember(Name = "Limit", IsRequired = false)]
        [ApiMember(Name = "Limit", ParameterType = "query", IsRequired = false)]
        public int? Limit { get; set; }
        
        /// <summary>
        /// A plain bool, so omitting it means false. Unlike ShowInactive, it has no unset third
        /// state.
        /// </summary>
        [DataMember(Name = "SaveSettings", IsRequired = false)]
        [ApiMember(Name = "SaveSettings", ParameterType = "query", IsRequired = false)]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Nullable bool with three states: true, false, or null when the query omits it.
        /// </summary>
        [DataMember(Name = "ShowInactive", IsRequired = false)]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query", IsRequired = false)]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Filter is a free-text string and FilterId is an id. Both are optional and independent of
        /// each other.
        /// </summary>
        [DataMember(Name = "Filter", IsRequired = false)]
        [ApiMember(Name = "Filter", Description = "Filter description", ParameterType = "query", IsRequired = false)]
        public string Filter { get; set; }

        [DataMember(Name = "FilterId", IsRequired = false)]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query", IsRequired = false)]
        public int? FilterId { get; set; }

        /// <summary>
        /// Optional folder scope that is null when absent, unlike the plain-int FolderId of
        /// CallTestFilterSettingsPostRequest.
        /// </summary>
        [DataMember(Name = "FolderId", IsRequired = false)]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the test", ParameterType = "query", IsRequired = false)]
        public int? FolderId { get; set; }

        /// <summary>
        /// ReleaseId and ReleaseType are separate query values, and the type is a free string, not
        /// an enum.
        /// </summary>
        [DataMember(Name = "ReleaseId", IsRequired = false)]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the test belongs to", ParameterType = "query", IsRequired = false)]
        public int? ReleaseId { get; set; }

        [DataMember(Name = "ReleaseType", IsRequired = false)]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the test belongs to", ParameterType = "query", IsRequired = false)]
        public string ReleaseType { get; set; }

        /// <summary>
        /// SearchWhere names where to look and SearchWhat holds the text to look for. Both are
        /// optional strings.
        /// </summary>
        [DataMember(Name = "SearchWhere", IsRequired = false)]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query", IsRequired = false)]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat", IsRequired = false)]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query", IsRequired = false)]
        public string SearchWhat { get; set; }

        /// <summary>
        /// A list of field names. The API docs describe the query value as comma-separated, so
        /// Sorting=Name,Id stands for two sort fields in that order.
        /// </summary>
        [DataMember(Name = "Sorting", IsRequired = false)]
        [ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query", IsRequired = false)]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// Each GroupingFieldN pairs with GroupingValueN, which allows up to three levels.
        /// GroupingField1 names the field, and GroupingValue1 gives the value of that field.
        /// </summary>
        [DataMember(Name = "GroupingField1", IsRequired = false)]
        [ApiMember(Name = "GroupingField1", Description = "First field name for grouping", ParameterType = "query", IsRequired = false)]
        public string GroupingField1 { get; set; }

        [DataMember(Name = "GroupingValue1", IsRequired = false)]
        [ApiMember(Name = "GroupingValue1", Description = "First value for grouping", ParameterType = "query", IsRequired = false)]
        public string GroupingValue1 { get; set; }

        [DataMember(Name = "GroupingField2", IsRequired = false)]
        [ApiMember(Name = "GroupingField2", Description = "Second field name for grouping", ParameterType = "query", IsRequired = false)]
        public string GroupingField2 { get; set; }

        [DataMember(Name = "GroupingValue2", IsRequired = false)]
        [ApiMember(Name = "GroupingValue2", Description = "Second value for grouping", ParameterType = "query", IsRequired = false)]
        public string GroupingValue2 { get; set; }

        [DataMember(Name = "GroupingField3", IsRequired = false)]
        [ApiMember(Name = "GroupingField3", Description = "Third field name for grouping", ParameterType = "query", IsRequired = false)]
        public string GroupingField3 { get; set; }

        [DataMember(Name = "GroupingValue3", IsRequired = false)]
        [ApiMember(Name = "GroupingValue3", Description = "Third value for grouping", ParameterType = "query", IsRequired = false)]
        public string GroupingValue3 { get; set; }
    }
}
