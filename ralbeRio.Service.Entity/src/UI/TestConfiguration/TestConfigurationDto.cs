/*
 * Declares the ServiceStack request contracts for the test-configuration UI endpoints. There are
 * three classes: a GET over a project's collection, a GET of one item by id, and a PATCH of one
 * item. Each class maps a route template and verb to a DataContract type, and the template
 * placeholders bind to properties of the same name. IReturn<T> fixes the response type: a
 * collection for the list call and a single item for the other two. The marker interfaces let
 * shared code reach the common members, such as ProjectId, Id, paging, grouping, search and custom
 * fields, without knowing the concrete request class.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestConfiguration
{
    /// <summary>
    /// List request for one project's test configurations. ProjectId comes from the path and every
    /// other member from the query string. A call such as GET
    /// /ui/projects/5/testconfigurations?Offset=20&amp;Limit=10&amp;ShowInactive=true binds
    /// ProjectId 5, Offset 20, Limit 10 and ShowInactive true. Members left out of the query keep
    /// their defaults: null for nullable and reference types, false for plain bools.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testconfigurations", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationGetAllRequest : IReturn<TestConfigurationResponseCollection>,
        IProjectSpecificDto, IRequestAll, IGroupingDto, IFilterDto, IFilterIdDto, IFolderIdDto,
        ISearchDto, ISortingDto, IShowInactiveDto, IOutputFormatDto,
        IRelatedTo<ZALNETIA.Common.Domain.TestConfiguration>, IIncludeLinkedItemsDto
    {
        #region IProjectSpecificDto interface implementation
        /// <summary>
        /// Bound from the {ProjectId} route segment, so it is always present when the route
        /// matches. IsRequired marks it as mandatory in both the data contract and the API
        /// metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion

        /// <summary>
        /// Nullable, so an omitted Offset stays null and can be told apart from an explicit 0.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// Nullable like Offset: null means the caller sent no Limit, while 0 is a value the caller
        /// actually sent.
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Plain bool, so an absent SaveSettings reads as false. A caller cannot distinguish "not
        /// sent" from "false".
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Grouping is carried as three field/value pairs, GroupingField1 to 3 with GroupingValue1
        /// to 3. Each level is an independent pair of strings, and any of them may be null.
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
        /// Free-text filter string. It is separate from FilterId, and both may arrive in the same
        /// request.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// Nullable id; it is null when the query string omits it.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Nullable id of a folder; it stays null when no FolderId is passed.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [ApiMember(Name = "FolderId", ParameterType = "query")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Search is split into two strings, SearchWhere and SearchWhat. They are bound separately,
        /// so either one can be null while the other is set.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// A list rather than a single string, so more than one sort entry can be sent. It is null
        /// when the query carries none.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// Three-state: null when omitted, otherwise the true or false the caller passed.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Kept as a raw string. No check against allowed values happens in this class.
        /// </summary>
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }

        /// <summary>
        /// Plain bool, so leaving it out of the query yields false.
        /// </summary>
        [DataMember(Name = "IncludeLinkedItems")]
        [ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
        public bool IncludeLinkedItems { get; set; }
    }

    /// <summary>
    /// Single-item read. Both ProjectId and Id come from the path, as in GET
    /// /ui/projects/5/testconfigurations/12, which gives ProjectId 5 and Id 12. The class has no
    /// query or body members.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}", "GET")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationGetByIdRequest : IRequestById<int>,
        IReturn<TestConfigurationResponseSingle>, IProjectSpecificDto, IEntityIdSpecificDto<int>,
        IRelatedTo<ZALNETIA.Common.Domain.TestConfiguration>
    {
        #region IProjectSpecificDto interface implementation
        /// <summary>
        /// Bound from the {ProjectId} segment of the route template.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion

        #region IRequestById<int> interface implementation
        /// <summary>
        /// Bound from the {Id} segment. This one int property serves each implemented interface
        /// that declares an int Id.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        #endregion
    }

    /// <summary>
    /// Partial update. It uses the same route template as the single GET but the PATCH verb, so the
    /// verb alone separates the two. Only ProjectId and Id are bound from the path. The remaining
    /// members carry no ApiMember attribute and have no route placeholder, so they are read from
    /// the request body. Every value member is a nullable type or a string, which means a member
    /// absent from the body stays null.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testconfigurations/{Id}", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationPatchRequest : IRequestPatch<int>, IRequestById<int>,
        IReturn<TestConfigurationResponseSingle>, IProjectSpecificDto, IEntityIdSpecificDto<int>,
        ICustomSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.TestConfiguration>
    {
        #region IProjectSpecificDto interface implementation
        /// <summary>
        /// Comes from the {ProjectId} segment of the PATCH route.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion

        #region IRequestPatch<int> interface implementation
        /// <summary>
        /// Comes from the {Id} segment. The same property satisfies the int Id of the
        /// IRequestPatch, IRequestById and IEntityIdSpecificDto interfaces listed on the class,
        /// wherever they declare one.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
        #endregion

        #region ICustomSpecificDto interface implementation
        /// <summary>
        /// Ninety string slots, Custom1 through Custom90, each with a wire name identical to its
        /// property name. Renaming a property without changing its DataMember Name keeps the wire
        /// name the same. A slot the caller does not send stays null.
        /// </summary>
        [DataMember(Name = "Custom1")]
        public string Custom1 { get; set; }
        [DataMember(Name = "Custom2")]
        public string Custom2 { get; set; }
        [DataMember(Name = "Custom3")]
        public string Custom3 { get; set; }
        [DataMember(Name = "Custom4")]
        public string Custom4 { get; set; }
        [DataMember(Name = "Custom5")]
        public string Custom5 { get; set; }
        [DataMember(Name = "Custom6")]
        public string Custom6 { get; set; }
        [DataMember(Name = "Custom7")]
        public string Custom7 { get; set; }
        [DataMember(Name = "Custom8")]
        public string Custom8 { get; set; }
        [DataMember(Name = "Custom9")]
        public string Custom9 { get; set; }
        [DataMember(Name = "Custom10")]
        public string Custom10 { get; set; }
        [DataMember(Name = "Custom11")]
        public string Custom11 { get; set; }
        [DataMember(Name = "Custom12")]
        public string Custom12 { get; set; }
        [DataMember(Name = "Custom13")]
        public string Custom13 { get; set; }
        [DataMember(Name = "Custom14")]
        public string Custom14 { get; set; }
        [DataMember(Name = "Custom15")]
        public string Custom15 { get; set; }
        [DataMember(Name = "Custom16")]
        public string Custom16 { get; set; }
        [DataMember(Name = "Custom17")]
        public string Custom17 { get; set; }
        [DataMember(Name = "Custom18")]
        public string Custom18 { get; set; }
        [DataMember(Name = "Custom19")]
        public string Custom19 { get; set; }
        [DataMember(Name = "Custom20")]
        public string Custom20 { get; set; }
        [DataMember(Name = "Custom21")]
        public string Custom21 { get; set; }
        [DataMember(Name = "Custom22")]
        public string Custom22 { get; set; }
        [DataMember(Name = "Custom23")]
        public string Custom23 { get; set; }
        [DataMember(Name = "Custom24")]
        public string Custom24 { get; set; }
        [DataMember(Name = "Custom25")]
        public string Custom25 { get; set; }
        [DataMember(Name = "Custom26")]
        public string Custom26 { get; set; }
        [DataMember(Name = "Custom27")]
        public string Custom27 { get; set; }
        [DataMember(Name = "Custom28")]
        public string Custom28 { get; set; }
        [DataMember(Name = "Custom29")]
        public string Custom29 { get; set; }
        [DataMember(Name = "Custom30")]
        public string Custom30 { get; set; }
        [DataMember(Name = "Custom31")]
        public string Custom31 { get; set; }
        [DataMember(Name = "Custom32")]
        public string Custom32 { get; set; }
        [DataMember(Name = "Custom33")]
        public string Custom33 { get; set; }
        [DataMember(Name = "Custom34")]
        public string Custom34 { get; set; }
        [DataMember(Name = "Custom35")]
        public string Custom35 { get; set; }
        [DataMember(Name = "Custom36")]
        public string Custom36 { get; set; }
        [DataMember(Name = "Custom37")]
        public string Custom37 { get; set; }
        [DataMember(Name = "Custom38")]
        public string Custom38 { get; set; }
        [DataMember(Name = "Custom39")]
        public string Custom39 { get; set; }
        [DataMember(Name = "Custom40")]
        public string Custom40 { get; set; }
        [DataMember(Name = "Custom41")]
        public string Custom41 { get; set; }
        [DataMember(Name = "Custom42")]
        public string Custom42 { get; set; }
        [DataMember(Name = "Custom43")]
        public string Custom43 { get; set; }
        [DataMember(Name = "Custom44")]
        public string Custom44 { get; set; }
        [DataMember(Name = "Custom45")]
        public string Custom45 { get; set; }
        [DataMember(Name = "Custom46")]
        public string Custom46 { get; set; }
        [DataMember(Name = "Custom47")]
        public string Custom47 { get; set; }
        [DataMember(Name = "Custom48")]
        public string Custom48 { get; set; }
        [DataMember(Name = "Custom49")]
        public string Custom49 { get; set; }
        [DataMember(Name = "Custom50")]
        public string Custom50 { get; set; }
        [DataMember(Name = "Custom51")]
        public string Custom51 { get; set; }
        [DataMember(Name = "Custom52")]
        public string Custom52 { get; set; }
        [DataMember(Name = "Custom53")]
        public string Custom53 { get; set; }
        [DataMember(Name = "Custom54")]
        public string Custom54 { get; set; }
        [DataMember(Name = "Custom55")]
        public string Custom55 { get; set; }
        [DataMember(Name = "Custom56")]
        public string Custom56 { get; set; }
        [DataMember(Name = "Custom57")]
        public string Custom57 { get; set; }
        [DataMember(Name = "Custom58")]
        public string Custom58 { get; set; }
        [DataMember(Name = "Custom59")]
        public string Custom59 { get; set; }
        [DataMember(Name = "Custom60")]
        public string Custom60 { get; set; }
        [DataMember(Name = "Custom61")]
        public string Custom61 { get; set; }
        [DataMember(Name = "Custom62")]
        public string Custom62 { get; set; }
        [DataMember(Name = "Custom63")]
        public string Custom63 { get; set; }
        [DataMember(Name = "Custom64")]
        public string Custom64 { get; set; }
        [DataMember(Name = "Custom65")]
        public string Custom65 { get; set; }
        [DataMember(Name = "Custom66")]
        public string Custom66 { get; set; }
        [DataMember(Name = "Custom67")]
        public string Custom67 { get; set; }
        [DataMember(Name = "Custom68")]
        public string Custom68 { get; set; }
        [DataMember(Name = "Custom69")]
        public string Custom69 { get; set; }
        [DataMember(Name = "Custom70")]
        public string Custom70 { get; set; }
        [DataMember(Name = "Custom71")]
        public string Custom71 { get; set; }
        [DataMember(Name = "Custom72")]
        public string Custom72 { get; set; }
        [DataMember(Name = "Custom73")]
        public string Custom73 { get; set; }
        [DataMember(Name = "Custom74")]
        public string Custom74 { get; set; }
        [DataMember(Name = "Custom75")]
        public string Custom75 { get; set; }
        [DataMember(Name = "Custom76")]
        public string Custom76 { get; set; }
        [DataMember(Name = "Custom77")]
        public string Custom77 { get; set; }
        [DataMember(Name = "Custom78")]
        public string Custom78 { get; set; }
        [DataMember(Name = "Custom79")]
        public string Custom79 { get; set; }
        [DataMember(Name = "Custom80")]
        public string Custom80 { get; set; }
        [DataMember(Name = "Custom81")]
        public string Custom81 { get; set; }
        [DataMember(Name = "Custom82")]
        public string Custom82 { get; set; }
        [DataMember(Name = "Custom83")]
        public string Custom83 { get; set; }
        [DataMember(Name = "Custom84")]
        public string Custom84 { get; set; }
        [DataMember(Name = "Custom85")]
        public string Custom85 { get; set; }
        [DataMember(Name = "Custom86")]
        public string Custom86 { get; set; }
        [DataMember(Name = "Custom87")]
        public string Custom87 { get; set; }
        [DataMember(Name = "Custom88")]
        public string Custom88 { get; set; }
        [DataMember(Name = "Custom89")]
        public string Custom89 { get; set; }
        [DataMember(Name = "Custom90")]
        public string Custom90 { get; set; }
        #endregion

        /// <summary>
        /// Nullable, so a body without FolderId leaves it null rather than 0.
        /// </summary>
        [DataMember(Name = "FolderId")]
        public int? FolderId { get; set; }

        /// <summary>
        /// String; null when the body does not include Title.
        /// </summary>
        [DataMember(Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// String, and null when absent from the body.
        /// </summary>
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Nullable bool, so an omitted IsActive stays null and is distinct from an explicit false.
        /// </summary>
        [DataMember(Name = "IsActive")]
        public bool? IsActive { get; set; }

        /// <summary>
        /// Nullable user id; null when the body leaves it out.
        /// </summary>
        [DataMember(Name = "OwnerUserId")]
        public int? OwnerUserId { get; set; }

        /// <summary>
        /// OriginalId and ImportId are both nullable ints that default to null when not sent.
        /// </summary>
        [DataMember(Name = "OriginalId")]
        public int? OriginalId { get; set; }

        [DataMember(Name = "ImportId")]
        public int? ImportId { get; set; }

        /// <summary>
        /// IsCBT is a nullable bool like IsActive, so leaving it out gives null rather than false.
        /// </summary>
        [DataMember(Name = "IsCBT")]
        public bool? IsCBT { get; set; }

        /// <summary>
        /// OperatingSystem, Browser and Resolution are plain strings. Each stays null when missing
        /// from the body, and none is validated in this class.
        /// </summary>
        [DataMember(Name = "OperatingSystem")]
        public string OperatingSystem { get; set; }

        [DataMember(Name = "Browser")]
        public string Browser { get; set; }

        [DataMember(Name = "Resolution")]
        public string Resolution { get; set; }
    }

}
