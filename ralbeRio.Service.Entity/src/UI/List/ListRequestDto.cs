/*
 * Defines the request and response shapes for a project's UI list endpoints. They cover fetching
 * all lists under a list manager with paging, filtering, searching, sorting and grouping; looking
 * up list manager ids by type code; filling a combobox; and reading one list by id. Each request
 * class has a ServiceStack Route attribute whose {placeholders} bind to the same-named properties.
 * Its ApiMember attributes document whether each value comes from the path or the query string.
 * The marker interfaces group requests by the fields they share, such as IProjectSpecificDto or
 * IGroupingDto, and IReturn<T> names the response type a typed client expects.
 */
namespace ralbeRio.Service.Entity.UI.List
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ralbeRio.Service.Entity.Common.Attributes;

    using ServiceStack.ServiceHost;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Common.Constants;

    /// <summary>
    /// This describes the HTTP POST method.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/getall", "POST", Summary = "Returns the list of Lists", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists."), Api(Description = "List service")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListDataDragAll : IProjectSpecificDto, IListManagerIdDto, IRequestAll,
        IGroupingDto, IReturn<ResponseListsCollection>, IFilterDto, IFilterIdDto, ISearchDto, ISortingDto, IOutputFormatDto, IRelatedTo<List>, IIncludeLinkedItemsDto
    {
        /// <summary>
        /// Bound from the {ProjectId} segment of the POST route, so /ui/projects/7/lists/3/getall
        /// gives ProjectId 7 and ListManagerId 3. IsRequired marks it mandatory in both the data
        /// contract and the API metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the List belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Offset and Limit are nullable, so a request can leave paging out entirely and null stays
        /// distinct from an explicit 0. For Offset 20 and Limit 10 the descriptions ask for at most
        /// ten entries after skipping the first twenty.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", Description = "The number of entries to skip before return", ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", Description = "The maximum number of entries to return", ParameterType = "query")]
        public int? Limit { get; set; }
        /// <summary>
        /// SaveSettings and IncludeLinkedItems are plain bools with no description; when the query
        /// omits them they stay false.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /*Filtering Dto*/
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// FilterId and Filter are separate inputs, matching the IFilterDto and IFilterIdDto
        /// interfaces this class implements. Filter is a free-form description string and FilterId
        /// a nullable int, null when not sent.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat form the pair behind ISearchDto: one says where to search,
        /// the other what to look for. Both are plain strings and null when not sent.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// A string rather than an enum, so any value passes binding here; its meaning is left to
        /// whatever reads IOutputFormatDto.
        /// </summary>
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved", ParameterType = "query")]
        public string OutputFormat { get; set; }

        /// <summary>
        /// Declared as List&lt;string&gt;, one entry per sort field, even though the description
        /// calls it comma-separated.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// A nullable bool, so three states reach the handler: true, false, or null when the query
        /// omits it.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Grouping comes as three fixed field/value pairs rather than a collection, which caps it
        /// at three levels. This class does not reject a field without a value, or a later pair
        /// sent without the earlier ones.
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

        [DataMember(Name = "IncludeLinkedItems")]
        [ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
        public bool IncludeLinkedItems { get; set; }
    }

    /// <summary>
    /// This is ListIdResponse class
    /// </summary>
    public class ListIdResponse : IResponseDto
    {
        /// <summary>
        /// Response named by ListIdsGetRequest through IReturn&lt;ListIdResponse&gt;. It pairs a
        /// list manager id with its caption and a list type code.
        /// </summary>
        [DataMember(Name = "ListManagerId")]
        [Description("Unique identifier of the list manager")]
        public int ListManagerId { get; set; }

        [DataMember(Name = "Caption")]
        [Description("List manager caption")]
        public string Caption { get; set; }

        [DataMember(Name = "ListTypeCode")]
        [Description("ListTypeCode")]
        public string ListTypeCode { get; set; }
    }

    /// <summary>
    /// This describes the HTTP GET method.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/lists/listids", "GET"), Api(Description = "Lists service")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListIdsGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ListIdResponse>
    {
        /// <summary>
        /// GET /ui/projects/7/lists/listids?ListTypeCode=X binds 7 here. This route has no
        /// ListManagerId segment; the id comes back in ListIdResponse instead.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The only required value in this class that comes from the query string rather than the
        /// path.
        /// </summary>
        [DataMember(Name = "ListTypeCode", IsRequired = true)]
        [ApiMember(Name = "ListTypeCode", Description = "ListTypeCode", ParameterType = "query", IsRequired = true)]
        public string ListTypeCode { get; set; }
    }

    /// <summary>
    /// This describes the HTTP GET method.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/lists/listids/combobox", "GET", Summary = "Returns the list of list type codes", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the lists that is stored in the folder."), Api(Description = "Folder service")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListIdsComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>, IFilterIdDto,
                                   ISearchDto, IGroupingDto, IShowInactiveDto
    {
        /// <summary>
        /// Declares ComboboxResponse through IReturn, and its route adds the literal combobox
        /// segment after listids. Unlike ListIdsGetRequest it takes no ListTypeCode. It accepts the
        /// same filter, search, inactive and grouping inputs as ListDataDragAll, but has no paging,
        /// sorting or output format.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Nullable, so the handler can tell an omitted value from an explicit false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public string SearchWhat { get; set; }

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

    /// <summary>
    /// This describes the HTTP GET method.
    /// </summary>
    [DataContract]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}", "GET", Summary = "Returns information on a single list", Notes = "The project with the specified ID must exist. The list with the specified ID must exist. The authenticating user must have the Read privilege for Lists."), Api(Description = "List service")]
    [EntityCodeSpecificRequest(EntityCode.List)]
    public class ListDataGetByIdRequest : IRequestById<int>, IRequestDto,
                                          IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>, IReturn<ListDataResponse>, IRelatedTo<List>
    {
        /// <summary>
        /// Route placeholders bind by name, so GET /ui/projects/7/lists/3/15 sets ProjectId 7,
        /// ListManagerId 3 and Id 15. Id is an int to match IRequestById&lt;int&gt; and
        /// IEntityIdSpecificDto&lt;int&gt;, so a non-numeric segment cannot bind to it.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the list belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Id names the list itself, scoped by both ProjectId and ListManagerId.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the list to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
