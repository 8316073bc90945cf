/*
 * Defines the wire contracts for the list alert endpoints of a ServiceStack service: request types
 * bound to URL routes and HTTP verbs, and the reply types they name. Every route nests under a
 * project id and a list manager id taken from the path, so each request is scoped to one list
 * manager inside one project. Two request types ask for a collection (a GET and a POST to a getall
 * path) and carry the same members; the others get one alert by id, delete, create and patch. Each
 * request type declares its reply through IReturn or IReturnVoid, which ServiceStack's typed
 * clients use to decide how to read the response. The types hold only data, with no logic or
 * shared state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.ListAlert
{
    #region GetAll

    /// <summary>
    /// Collection request sent as POST to the getall path. Its members match ListAlertGetRequest
    /// one for one, so a field added to one type and not the other leaves the two routes accepting
    /// different options. The SuppressMessage attributes only silence code analysis warnings and
    /// change nothing at run time.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
    [SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes",
        Justification = "Conceptually these belong together.")]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords",
        MessageId = "set", Justification = "Methods will not be called from Visual Basic.")]
    [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays",
        Justification = "Does not apply to DTO services ")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames",
        MessageId = "string", Justification = "Conceptually these belong together.")]
    [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings",
        MessageId = "Client", Justification = "These all require a string as a URL")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix",
        MessageId = "Typeparam", Justification = "Conceptually these belong together.")]
    [DataContract]
    [Api(Description = "List alert service")]
    [Route("/ui/projects/{ProjectId}/listmanager/{ListManagerId}/listalerts/getall", "POST")]
    [EntityCodeSpecificRequest(EntityCode.ListAlert)]
    public class ListAlertAll : IProjectSpecificDto, IListManagerIdDto, IRequestAll, IGroupingDto,
        IReturn<ResponseListAlertsCollection>, IFilterDto, IFilterIdDto, ISearchDto, ISortingDto, IOutputFormatDto,
        IRelatedTo<ZALNETIA.Common.Domain.ListAlert>
    {
        // Filled from the {ProjectId} segment of the route template, so a URL without that segment
        // does not match this route at all. IsRequired marks it as required in the data contract.
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        // Filled from the {ListManagerId} segment. Together with ProjectId it scopes the
        // collection; both are plain ints and so read 0 if they are never bound.
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        // Nullable so that leaving Offset out (null) stays distinct from an explicit 0. With
        // Offset 20 and Limit 10, the documented meaning is to skip 20 entries and return at most
        // 10, that is at most entries 21 to 30.
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", Description = "The number of entries to skip before return", ParameterType = "query")]
        public int? Offset { get; set; }

        // Null means the client sent no limit; what the handler applies in that case is not fixed
        // by this type.
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", Description = "The maximum number of entries to return", ParameterType = "query")]
        public int? Limit { get; set; }

        // A plain bool, so an omitted value deserializes as false rather than null.
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public Boolean SaveSettings { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public String Filter { get; set; }

        // Nullable, so null means no filter id was sent, which stays distinct from an id of 0.
        // Filter above is free text and can be sent alongside or instead of this id.
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        // SearchWhere and SearchWhat form one search; both are plain strings and null when
        // omitted.
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public String SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public String SearchWhat { get; set; }

        // Null when the client does not ask for an output format.
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved",
            ParameterType = "query")]
        public String OutputFormat { get; set; }

        // Held as a list of strings rather than a single string; the list is null when no Sorting
        // value is sent, so readers must not assume it is empty but present.
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
        public List<String> Sorting { get; set; }

        // Nullable bool with three states: null when not sent, or an explicit true or false.
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        #region Grouping

        // Grouping is described by up to three field and value pairs. Per the ApiMember
        // descriptions, GroupingValue1 goes with GroupingField1, and likewise for 2 and 3; every
        // member is null when omitted.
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

        #endregion
    }

    #endregion GetAll

    #region Single (Get / Patch / Post Response)

    /// <summary>
    /// One alert as returned by the get by id, post and patch requests, and the element type of the
    /// collection reply. It carries members that no request type here can set, such as UserId,
    /// DeptId, UpdateUserId, UserName, AppCode, EntityCode, ListTypeCode and both dates; clients
    /// only read them.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
    [DataContract]
    [Api(Description = "List alert service")]
    public class ListAlertResponseSingle : IEntityIdSpecificDto<int>, IResponseDto,
        IRelatedTo<ZALNETIA.Common.Domain.ListAlert>
    {
        /// <summary>
        /// The value that the get by id, delete and patch routes take in their {Id} segment.
        /// </summary>
        [DataMember(Name = "Id")]
        [Description("Unique identifier of the list")]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId")]
        [Description("ProjectId")]
        public int ProjectId { get; set; }

        /// <summary>
        /// AppCode, EntityCode and ListTypeCode are plain strings with no fixed set of values in
        /// this type.
        /// </summary>
        [DataMember(Name = "AppCode")]
        [Description("AppCode")]
        public string AppCode { get; set; }

        /// <summary>
        /// UserId, DeptId and UpdateUserId are non-nullable ints, so an unset value is sent as 0
        /// rather than left out.
        /// </summary>
        [DataMember(Name = "UserId")]
        [Description("UserId")]
        public int UserId { get; set; }

        [DataMember(Name = "EntityCode")]
        [Description("EntityCode")]
        public string EntityCode { get; set; }

        [DataMember(Name = "Title")]
        [Description("Title")]
        public string Title { get; set; }

        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }

        /// <summary>
        /// EventRule, ColName, OnUpdateValue and AlertMessage carry the same DataMember names as
        /// the editable fields on the post and patch requests, so a value written through those
        /// requests reads back under the same name here.
        /// </summary>
        [DataMember(Name = "EventRule")]
        [Description("EventRule")]
        public string EventRule { get; set; }

        [DataMember(Name = "ColName")]
        [Description("ColName")]
        public string ColName { get; set; }

        [DataMember(Name = "OnUpdateValue")]
        [Description("OnUpdateValue")]
        public string OnUpdateValue { get; set; }

        [DataMember(Name = "AlertMessage")]
        [Description("AlertMessage")]
        public string AlertMessage { get; set; }

        [DataMember(Name = "ListTypeCode")]
        [Description("ListTypeCode")]
        public string ListTypeCode { get; set; }

        [DataMember(Name = "DeptId")]
        [Description("DeptId")]
        public int DeptId { get; set; }

        [DataMember(Name = "UpdateUserId")]
        [Description("UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "UserName")]
        [Description("UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// DateCreated and DateUpdated are non-nullable DateTime, so if never set they serialize as
        /// DateTime.MinValue instead of being omitted.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        [Description("DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        [Description("DateUpdated")]
        public DateTime DateUpdated { get; set; }
    }

    #endregion Single

    #region Collection (GetMany Response)

    /// <summary>
    /// Reply type for both collection requests, ListAlertAll and ListAlertGetRequest, as named in
    /// their IReturn declarations.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays",
        Justification = "Does not apply to DTO services ")]
    [DataContract]
    [Api]
    public class ResponseListAlertsCollection : IResponseDto
    {
        /// <summary>
        /// Marked IsRequired in the data contract, as is Results.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Each entry has the same shape as the single alert reply, so code that reads one alert
        /// can read every element of this list.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of ListAlerts")]
        public List<ListAlertResponseSingle> Results { get; set; }
    }

    #endregion Collection

    #region Get Request

    /// <summary>
    /// Collection request sent as GET to the listalerts path. Its members and their meanings are
    /// the same as on ListAlertAll, and with GET they arrive through the query string, as the
    /// ApiMember ParameterType values state. This route shares its template with
    /// ListAlertPostRequest, and ServiceStack tells them apart by verb alone.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "string",
        Justification = "Conceptually these belong together.")]
    [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", MessageId = "Client",
        Justification = "These all require a string as a URL")]
    [DataContract]
    [Api(Description = "List alert service")]
    [Route("/ui/projects/{ProjectId}/listmanager/{ListManagerId}/listalerts", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ListAlert)]
    public class ListAlertGetRequest : IProjectSpecificDto, IListManagerIdDto, IRequestAll, IGroupingDto,
        IReturn<ResponseListAlertsCollection>, IFilterDto, IFilterIdDto, ISearchDto, ISortingDto, IOutputFormatDto,
        IRelatedTo<ZALNETIA.Common.Domain.ListAlert>
    {
        /// <summary>
        /// Filled from the {ProjectId} route segment, as on every request type in this file.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Offset and Limit are nullable here too, so omitted paging stays distinct from explicit
        /// zeros.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", Description = "The number of entries to skip before return", ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", Description = "The maximum number of entries to return", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Plain bool: false when the query string lacks it.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public Boolean SaveSettings { get; set; }

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public String Filter { get; set; }

        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", Description = "Filter id", ParameterType = "query")]
        public int? FilterId { get; set; }

        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", Description = "Where to search", ParameterType = "query")]
        public String SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", Description = "What to search", ParameterType = "query")]
        public String SearchWhat { get; set; }

        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", Description = "Specified in that file information must be saved",
            ParameterType = "query")]
        public String OutputFormat { get; set; }

        /// <summary>
        /// Null when no Sorting parameter is sent, the same as on ListAlertAll.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", Description = "Fields to sort by. Comma-separated", ParameterType = "query")]
        public List<String> Sorting { get; set; }

        /// <summary>
        /// Null, true or false, as on ListAlertAll.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        #region Grouping

        /// <summary>
        /// Same three numbered field and value pairs as on ListAlertAll; a GroupingValueN without
        /// its GroupingFieldN carries no field to group by.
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

        #endregion
    }

    #endregion Get

    #region Get By Id Request

    /// <summary>
    /// Fetches one alert. The route template with {Id} is shared with delete and patch;
    /// ServiceStack picks the type by HTTP verb, so changing the template here without changing the
    /// others splits them onto different URLs.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Local")]
    [DataContract]
    [Api(Description = "List alert service")]
    [Route("/ui/projects/{ProjectId}/listmanager/{ListManagerId}/listalerts/{Id}", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ListAlert)]
    public class ListAlertGetByIdRequest : IRequestById<int>, IProjectSpecificDto, IListManagerIdDto,
        IReturn<ListAlertResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.ListAlert>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "List Manager Id", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Bound from the {Id} segment; it is the Id member of the ListAlertResponseSingle that
        /// comes back.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }

    #endregion Request By Id

    #region Delete Request

    /// <summary>
    /// Deletes one alert. IReturnVoid tells typed clients to expect no response body, so callers
    /// get no confirmation object back.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [DataContract]
    [Api(Description = "List alert service")]
    [Route("/ui/projects/{ProjectId}/listmanager/{ListManagerId}/listalerts/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.ListAlert)]
    public class ListAlertDeleteRequest : IRequestDelete<int>, IRequestById<int>, IProjectSpecificDto,
        IListManagerIdDto, IReturnVoid, ISequentialDto, IRelatedTo<ZALNETIA.Common.Domain.ListAlert>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Bound from the {Id} segment, the same value the get by id and patch routes use.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID to delete", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// A plain bool, false when omitted. It appears on the delete, post and patch requests,
        /// which are the types that implement ISequentialDto, and not on any read request.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    #endregion Delete

    #region Post Request

    /// <summary>
    /// Creates an alert. It shares its route template with ListAlertGetRequest and differs only in
    /// verb. It has no Id member; the new alert's Id comes back in the ListAlertResponseSingle this
    /// type names.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", MessageId = "Client",
        Justification = "These all require a string as a URL")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "Typeparam",
        Justification = "Conceptually these belong together.")]
    [DataContract]
    [Api(Description = "List alert service")]
    [Route("/ui/projects/{ProjectId}/listmanager/{ListManagerId}/listalerts", "POST")]
    [EntityCodeSpecificRequest(EntityCode.ListAlert)]
    public class ListAlertPostRequest : IRequestPost, IProjectSpecificDto, IListManagerIdDto,
        IReturn<ListAlertResponseSingle>, ISequentialDto, IRelatedTo<ZALNETIA.Common.Domain.ListAlert>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Plain bool, false unless the query string sets it, as on the delete and patch requests.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }

        #region Properties

        /// <summary>
        /// The six members in this region are the only alert values a client can supply on create;
        /// the patch request has the same six with the same DataMember names.
        /// </summary>
        [DataMember(Name = "Title")]
        [Description("Title")]
        public string Title { get; set; }

        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }

        /// <summary>
        /// EventRule, ColName and OnUpdateValue are plain strings with no format checked by this
        /// type; null when omitted from the body.
        /// </summary>
        [DataMember(Name = "EventRule")]
        [Description("EventRule")]
        public string EventRule { get; set; }

        [DataMember(Name = "ColName")]
        [Description("ColName")]
        public string ColName { get; set; }

        [DataMember(Name = "OnUpdateValue")]
        [Description("OnUpdateValue")]
        public string OnUpdateValue { get; set; }

        /// <summary>
        /// Last of the six editable fields; null when omitted, like the others in this region.
        /// </summary>
        [DataMember(Name = "AlertMessage")]
        [Description("AlertMessage")]
        public string AlertMessage { get; set; }
        #endregion Properties
    }

    #endregion Post

    #region Patch Request

    /// <summary>
    /// Updates one alert by the {Id} in the path, carrying the same six editable fields as the post
    /// request. Every field is a string, so the type itself cannot tell a field left out of the
    /// body from one sent as null; both arrive as null.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", MessageId = "Client",
        Justification = "These all require a string as a URL")]
    [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId = "Typeparam",
        Justification = "Conceptually these belong together.")]
    [DataContract]
    [Api(Description = "List alert Service")]
    [Route("/ui/projects/{ProjectId}/listmanager/{ListManagerId}/listalerts/{Id}", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.ListAlert)]
    public class ListAlertPatchRequest : IRequestPatch<int>, IRequestById<int>, IProjectSpecificDto,
        IListManagerIdDto, IReturn<ListAlertResponseSingle>, ISequentialDto, IRelatedTo<ZALNETIA.Common.Domain.ListAlert>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Bound from the {Id} segment and shared with the get by id and delete routes; the body
        /// cannot change which alert is patched.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID to update", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// False when omitted, as on the post and delete requests.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }

        #region Properties

        /// <summary>
        /// Title and Description are plain strings with no length or content rule in this type.
        /// </summary>
        [DataMember(Name = "Title")]
        [Description("Title")]
        public string Title { get; set; }

        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }

        [DataMember(Name = "EventRule")]
        [Description("EventRule")]
        public string EventRule { get; set; }

        [DataMember(Name = "ColName")]
        [Description("ColName")]
        public string ColName { get; set; }

        /// <summary>
        /// OnUpdateValue and AlertMessage read back under the same names on
        /// ListAlertResponseSingle.
        /// </summary>
        [DataMember(Name = "OnUpdateValue")]
        [Description("OnUpdateValue")]
        public string OnUpdateValue { get; set; }

        [DataMember(Name = "AlertMessage")]
        [Description("AlertMessage")]
        public string AlertMessage { get; set; }
        #endregion Properties
    }

    #endregion Patch
}
