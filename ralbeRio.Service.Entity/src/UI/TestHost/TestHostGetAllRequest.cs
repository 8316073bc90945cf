/*
 * Describes the GET request that lists the test hosts of one project. The project id comes from
 * the URL path, and the paging, grouping, filtering, search, sorting, inactive-visibility and
 * output options come from the query string. ServiceStack binds the route placeholder and the
 * query values onto the properties by their data-member names. The marker interfaces expose each
 * group of options to code that works across entity types.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.TestHost
{
	/// <summary>
	/// Bound to GET on the project-scoped testhosts path. IReturn ties the call to
	/// TestHostResponseCollection for typed clients, and the entity-code attribute tags the request
	/// with EntityCode.TestHost.
	/// </summary>
	[DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testhosts", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostGetAllRequest : IReturn<TestHostResponseCollection>, IRequestAll, IRequestDto, IProjectSpecificDto, IGroupingDto, IFilterDto, IFilterIdDto, ISearchDto, ISortingDto, IShowInactiveDto, IOutputFormatDto, IRelatedTo<ZALNETIA.Common.Domain.TestHost>, IIncludeLinkedItemsDto
	{
        /// <summary>
        /// Filled from the {ProjectId} segment of the route and marked required in both the data
        /// contract and the API metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        
        /// <summary>
        /// Offset and Limit are nullable, so an omitted value stays null rather than becoming 0.
        /// For example, Offset=20 and Limit=10 arrive as those two numbers, with no check here on
        /// sign or size.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }
        
        /// <summary>
        /// Plain bool, so leaving it out of the query gives false.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }
        
        /// <summary>
        /// Up to three grouping levels, each a field name paired with a value. The pairs are
        /// independent properties, so nothing here requires level 1 to be set before level 2.
        /// </summary>
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", ParameterType = "query")]
        public string GroupingField1 { get; set; }

        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", ParameterType = "query")]
        public string GroupingValue1 { get; set; }
        
        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", ParameterType = "query")]
        public string GroupingField2 { get; set; }

        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", ParameterType = "query")]
        public string GroupingValue2 { get; set; }

        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", ParameterType = "query")]
        public string GroupingField3 { get; set; }

        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", ParameterType = "query")]
        public string GroupingValue3 { get; set; }
        
        /// <summary>
        /// Filter carries text while FilterId carries a nullable numeric id. Both may be sent
        /// together, and this class does not choose between them.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }

		/// <summary>
		/// SearchWhere and SearchWhat arrive as two separate strings, and each is null when
		/// omitted.
		/// </summary>
		[DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// A list, so the query can carry several sort entries; it is null when none are given.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// Nullable so the request can say true, false, or nothing at all.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }

        /// <summary>
        /// Plain bool, so omitting it gives false.
        /// </summary>
        [DataMember(Name = "IncludeLinkedItems")]
        [ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
        public bool IncludeLinkedItems { get; set; }
	}
}
