/*
 * Defines the request contract for a ServiceStack GET endpoint that returns the lists under one
 * list manager of a project. The ProjectId and ListManagerId properties are filled from the route
 * path, and every other property comes from the query string: paging, filtering, search, sorting,
 * up to three grouping levels, output format and linked-item inclusion. The class holds only data
 * and no logic; whatever handles the request reads these values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.List
{
    /// <summary>
    /// DataContract means only members marked DataMember are serialized, each under its given Name.
    /// IReturn ties this request to ResponseListsCollection as its response type for typed clients.
    /// </summary>
    [DataContract]
    [Api(Description = "List service")]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}", HttpMethods.GET, Summary = "Returns the list of Lists", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListDataGetRequest : 
        IProjectSpecificDto,
        IListManagerIdDto,
        IRequestAll,
        IRequestDto,
        IGroupingDto,
        IReturn<ResponseListsCollection>,
        IFilterDto,
        IFilterIdDto,
        ISearchDto,
        ISortingDto,
        IOutputFormatDto,
        IRelatedTo<ZALNETIA.Common.Domain.List>,
        IIncludeLinkedItemsDto
    {
        /// <summary>
        /// Bound from the {ProjectId} route segment. IsRequired applies to DataContract
        /// deserialization, where a missing member fails. As a non-nullable int it reads 0 if never
        /// set.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the List belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
            
        /// <summary>
        /// Filled from the {ListManagerId} segment of the same route, so a request URL carries both
        /// ids. Being an int, it cannot bind a value that isn't a number.
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }            

        /// <summary>
        /// Nullable, so an absent Offset stays null rather than 0, and a handler can tell "not
        /// given" from "skip none". With Limit it describes a page: Offset=20 and Limit=10 cover
        /// entries 21 through 30.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", Description = "The number of entries to skip before return", ParameterType = "query")]
        public int? Offset { get; set; }
            
        /// <summary>
        /// Null when not supplied, which is distinct from Limit=0.
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", Description = "The maximum number of entries to return", ParameterType = "query")]
        public int? Limit { get; set; }
            
        /// <summary>
        /// A plain bool, so it is false when absent from the query and true only when the caller
        /// sends it.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; } 
            
        /// <summary>
        /// A free-text filter. FilterId is a separate nullable id, and nothing here stops both from
        /// arriving in one request.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
            
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }
            
        /// <summary>
        /// SearchWhere and SearchWhat are separate strings, and either may be null when omitted.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved", ParameterType = "query")]
        public string OutputFormat { get; set; }
            
        /// <summary>
        /// A list, so a request can name several sort fields, kept in the order they were given.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
        public List<string> Sorting { get; set; }
            
        /// <summary>
        /// The nullable bool gives three states: true, false, or null when the caller leaves it
        /// out.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }
            
        /// <summary>
        /// Grouping comes as three numbered field/value pairs. GroupingValue1 belongs with
        /// GroupingField1, and likewise for the pairs numbered 2 and 3, and any pair may be null.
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
            
        /// <summary>
        /// Non-nullable like SaveSettings, so it defaults to false when the query omits it.
        /// </summary>
        [DataMember(Name = "IncludeLinkedItems")]
        [ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
        public bool IncludeLinkedItems { get; set; }
    }
}
