using System.Collections.Generic;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.UI.TestRunItem;

namespace ralbeRio.Service.Entity.UI.RunHistory
{

    /// <summary>
    /// Gets test runs for the given test
    /// </summary>
    [DataContract]
    [Api(Description = "RunHistory service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/testrunitems", "GET", Summary = "Returns test run items for the specified test", Notes = "The project with the specified ID must exist. The test with the specified ID must exist.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Test)]
    public class TestTestRunItemHistoryGetRequest : IRequestById<int>, IRequestDto, IProjectSpecificDto, IReturn<TestRunItemResponseCollection>, IFilterDto, IRequestAll, ISortingDto
    {

        /// <summary>
        /// Requires that this request is into a specific project
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(
        	Name = "ProjectId",
        	Description = "Id of the project the test belongs to",
        	ParameterType = "path", 
        	IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The Id of the test entity
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
        	Name = "Id", 
        	Description = "The ID of the test", 
        	ParameterType = "path", 
        	IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// A JSON string containing filters to apply to the results.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(
        	Name = "Filter",
        	ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// The number of rows to ofset by.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(
        	Name = "Offset",
			Description = "The number of entries to skip before return",
			ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// The suggested maximum number of rows to return at a time.
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(
        	Name = "Limit",
			Description = "The maximum number of entries to return",
			ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Save sorting as the default for the given list type for the given user
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(
        	Name = "SaveSettings",
        	ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// The property names on which to order.  The list may contain as many as you wish (one, two, seven, whatever).
        /// An array is used so that the returned results can be sorted according to a priority.  Items will be sorted 
        /// first by the first field.  If two entries have the same value, they will be sorted by the second field,
        /// and so on.  If the list is empty, it will be treated as if only "ID" had been specified in the array.  The 
        /// presence of the word "None" will inhibit sorting.  The presence of something like "ById" where "Id" is an
        /// actual field name will allow you to change the order.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(
        	Name = "Sorting",
			Description = "Fields to sort by. Comma-separated", 
			ParameterType = "query")]
        public List<string> Sorting { get; set; }

    }

}
