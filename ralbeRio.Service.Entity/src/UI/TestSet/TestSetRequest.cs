/*
 * Declares the ServiceStack request DTOs for the test set endpoints under
 * /ui/projects/{ProjectId}/testsets. They cover listing, a POST form of listing, a lookup for
 * linking, fetch and delete by id, saving test field lists, posting test filters and refreshing
 * active runs. Each class pairs a Route attribute (URL template plus HTTP verb) with DataMember
 * names for serialization and ApiMember metadata for the API description. Its IReturn or
 * IReturnVoid interface fixes what a client receives. The classes hold no logic: every member is
 * an auto-property filled from the route, query string or body, and ProjectId is in every route
 * template, so it always comes from the path.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using Domain = ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Field.Grid;

namespace ralbeRio.Service.Entity.UI.TestSet
{
    /// <summary>
    /// Asks for a page of test sets in one project. Every member except ProjectId is read from the
    /// query string, so a client may omit any of them: nullable members then stay null, and plain
    /// bool members read false. The long interface list lets this one object be passed wherever any
    /// of those narrower contracts is expected, such as grouping, filtering, folder, search,
    /// sorting, release or output format.
    /// </summary>
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetGetAllRequest : IReturn<TestSetResponseCollection>, IReturn, IReleaseDto, IReleaseIdDto, IProjectSpecificDto, IRequestAll, IRequestDto, IGroupingDto, IFilterDto, IFilterIdDto, IFolderIdDto, ISearchDto, ISortingDto, IShowInactiveDto, IOutputFormatDto, IRelatedTo<Domain.TestSet>, IIncludeLinkedItemsDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Offset and Limit are nullable so an absent value stays distinct from an explicit 0; for
        /// example, ?Offset=0&amp;Limit=25 sets both, while omitting Limit leaves it null.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }
        /// <summary>
        /// Plain bool, so a request without SaveSettings reads false and only an explicit true sets
        /// it.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }
        /// <summary>
        /// Grouping arrives as up to three field/value pairs, GroupingField1 with GroupingValue1
        /// and so on; each value belongs to the field with the same index, so renaming or
        /// reordering one pair means changing both members together.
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
        /// Filter is free text and FilterId a nullable id; both can be sent at once, and this class
        /// does not decide between them.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", ParameterType = "query")]
        public int? FolderId { get; set; }
        /// <summary>
        /// Optional; null when the query string names no release id.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the test set belongs to", ParameterType = "query")]
        public int? ReleaseId { get; set; }
        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the test set belongs to", ParameterType = "query")]
        public string ReleaseType { get; set; }
        /// <summary>
        /// SearchWhere and SearchWhat travel as a pair describing one search; either may be null on
        /// its own.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }
        /// <summary>
        /// Sort entries in the order sent; with no Sorting parameter the list is null, not empty.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }
        /// <summary>
        /// Nullable, so three states exist: not sent (null), true and false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }
        /// <summary>
        /// Absent means false, so linked items are only requested when the client sends true.
        /// </summary>
        [DataMember(Name = "IncludeLinkedItems")]
        [ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
        public bool IncludeLinkedItems { get; set; }
    }

    /// <summary>
    /// Carries the same members and interfaces as TestSetGetAllRequest but is routed as POST to
    /// .../testsets/getall, so its members can be filled from a request body instead of a long
    /// query string. Only ProjectId is part of the URL template. The two classes share no base
    /// type, so a member added to one has to be added to the other for both calls to accept the
    /// same query.
    /// </summary>
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/getall", "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetDragAll : IReturn<TestSetResponseCollection>, IReturn, IReleaseDto, IReleaseIdDto, IProjectSpecificDto, IRequestAll, IRequestDto, IGroupingDto, IFilterDto, IFilterIdDto, IFolderIdDto, ISearchDto, ISortingDto, IShowInactiveDto, IOutputFormatDto, IRelatedTo<Domain.TestSet>, IIncludeLinkedItemsDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Nullable as in TestSetGetAllRequest: a missing Offset or Limit stays null instead of 0.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "path")]
        public int? Offset { get; set; }
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "path")]
        public int? Limit { get; set; }
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "path")]
        public bool SaveSettings { get; set; }
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", ParameterType = "path")]
        public string GroupingField1 { get; set; }
        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", ParameterType = "path")]
        public string GroupingValue1 { get; set; }
        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", ParameterType = "path")]
        public string GroupingField2 { get; set; }
        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", ParameterType = "path")]
        public string GroupingValue2 { get; set; }
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", ParameterType = "path")]
        public string GroupingField3 { get; set; }
        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", ParameterType = "path")]
        public string GroupingValue3 { get; set; }
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "path")]
        public string Filter { get; set; }
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "path")]
        public int? FilterId { get; set; }
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", ParameterType = "path")]
        public int? FolderId { get; set; }
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", Description = "Id of the release the test set belongs to", ParameterType = "path")]
        public int? ReleaseId { get; set; }
        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", Description = "Type of the release the test set belongs to", ParameterType = "path")]
        public string ReleaseType { get; set; }
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "path")]
        public string SearchWhere { get; set; }
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "path")]
        public string SearchWhat { get; set; }
        /// <summary>
        /// Null when the request carries no Sorting list.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "path")]
        public List<string> Sorting { get; set; }
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "path")]
        public bool? ShowInactive { get; set; }
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "path")]
        public string OutputFormat { get; set; }
        [DataMember(Name = "IncludeLinkedItems")]
        [ApiMember(Name = "IncludeLinkedItems", ParameterType = "path")]
        public bool IncludeLinkedItems { get; set; }
    }

    /// <summary>
    /// Looks up test sets of one project for linking, optionally narrowed to a folder and a search
    /// text; the reply is an ElementsForLinkingResponseCollection, not full test set data. The
    /// literal comboelementsforlinking segment has the same shape as the GET route with {Id}, and
    /// ServiceStack ranks a literal segment above a variable one, which keeps the two routes apart.
    /// </summary>
    [Api(Description = "Test set service")]
    [Route("/ui/projects/{ProjectId}/testsets/comboelementsforlinking", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetComboElementsForLinkingGetRequest : IRequestComboForLinking, IRequestDto, IProjectSpecificDto, IFolderIdDto, IReturn<ElementsForLinkingResponseCollection>, IReturn, IRelatedTo<Domain.TestSet>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test set belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Null when no folder narrows the lookup.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", Description = "The ID of the folder containing the test set", ParameterType = "query")]
        public int? FolderId { get; set; }
        /// <summary>
        /// Plain bool, so leaving it out means false.
        /// </summary>
        [DataMember(Name = "DontShowClosed")]
        [ApiMember(Name = "DontShowClosed", Description = "", ParameterType = "query")]
        public bool DontShowClosed { get; set; }
        [DataMember(Name = "Search")]
        [ApiMember(Name = "Search", Description = "", ParameterType = "query")]
        public string Search { get; set; }
    }

    /// <summary>
    /// Fetches one test set by Id within the project; both values come from the path and the reply
    /// is a TestSetResponseSingle.
    /// </summary>
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetGetByIdRequest : IRequestById<int>, IRequestDto, IReturn<TestSetResponseSingle>, IReturn, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IRelatedTo<Domain.TestSet>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }

    /// <summary>
    /// Deletes one test set. It uses the same URL as TestSetGetByIdRequest and is told apart only
    /// by the DELETE verb; IReturnVoid means the client expects no response body.
    /// </summary>
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetDeleteRequest : IRequestDelete<int>, IRequestById<int>, IRequestDto, IReturnVoid, IReturn, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IRelatedTo<Domain.TestSet>, ISequentialDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        /// <summary>
        /// Optional query flag; absent means false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// Saves a list of field items for the tests of test sets in a project via PUT. Fields has no
    /// ApiMember, so it is not described as a path or query parameter and is expected in the
    /// request body.
    /// </summary>
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/testfields", "PUT")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetTestsFieldsPutRequest : IRequestDto, IReturnVoid, IReturn, IProjectSpecificDto, IRelatedTo<Domain.TestSet>
    {
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Null when the body carries no Fields list.
        /// </summary>
        [DataMember(Name = "Fields")]
        [Description("A list of fields")]
        public List<UpdateFieldItem> Fields { get; set; }
    }

    /// <summary>
    /// Same shape as TestSetTestsFieldsPutRequest but routed to sidebartestfields, so the sidebar
    /// field list is sent through its own URL.
    /// </summary>
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/sidebartestfields", "PUT")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetTestsSidebarFieldsPutRequest : IRequestDto, IReturnVoid, IReturn, IProjectSpecificDto, IRelatedTo<Domain.TestSet>
    {
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "Fields")]
        [Description("A list of fields")]
        public List<UpdateFieldItem> Fields { get; set; }
    }

    /// <summary>
    /// Posts a folder, a filter and a search phrase for the tests of test sets in one project; no
    /// response body comes back.
    /// </summary>
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/testsfilters", "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetTestsFilteringPostRequest : IRequestPost, IRequestDto, IReturnVoid, IReturn, IProjectSpecificDto, IRelatedTo<Domain.TestSet>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// FolderId and FilterId are plain ints marked required in the data contract; unlike the
        /// nullable ids in TestSetGetAllRequest they cannot express absence, so an unset value
        /// reads as 0.
        /// </summary>
        [DataMember(Name = "FolderId", IsRequired = true)]
        public int FolderId { get; set; }
        [DataMember(Name = "FilterId", IsRequired = true)]
        public int FilterId { get; set; }
        /// <summary>
        /// Also marked required, but as a string it can still be null or empty.
        /// </summary>
        [DataMember(Name = "SearchPhrase", IsRequired = true)]
        public string SearchPhrase { get; set; }
    }

    /// <summary>
    /// POST with no body members: ProjectId and Id from the path pick the test set, and the reply
    /// is that test set as a TestSetResponseSingle.
    /// </summary>
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}/updateruns", "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [DataContract]
    public class TestSetUpdateActiveRunsPostRequest : IRequestById<int>, IRequestDto, IReturn<TestSetResponseSingle>, IReturn, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IRelatedTo<Domain.TestSet>
    {
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
    }
}
