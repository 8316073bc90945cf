/*
 * Declares two ServiceStack request DTOs for test runs inside a project. The first deletes one
 * test run by id and declares no typed response. The second asks for a collection of test runs and
 * declares TestRunResponseCollection as its reply. The Route attributes let ServiceStack fill the
 * {ProjectId} and {Id} path segments and the named parameters into the matching properties before
 * any service code runs. Each DataMember Name equals its property name, so the wire names stay
 * fixed only while those Name values are kept.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestRun
{
    /// <summary>
    /// Matches only DELETE on this path. ProjectId and Id come from the path segments of the same
    /// names, and IsSequentialRequest comes from the query string.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/{Id}", "DELETE")]
    [EntityCodeSpecificRequest(EntityCode.TestRun)]
    public class TestRunDeleteRequest : IProjectSpecificDto, IRequestDelete<int>, IRequestById<int>, IRequestDto, IReturnVoid,
        IEntityIdSpecificDto<int>, IRelatedTo<ZALNETIA.Common.Domain.TestRun>, ISequentialDto
    {
        /// <summary>
        /// ApiMember only describes the value in the service metadata as a required path parameter,
        /// while DataMember marks it required in the data contract.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test run belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// A plain bool, so leaving the query parameter out reads as false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }

    /// <summary>
    /// Routed as POST to .../testruns/getall, yet the ApiMember entries describe every field as a
    /// query parameter; ServiceStack can fill the properties from the query string or the request
    /// body.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/getall", "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestRun)]
    public class TestRunDragAll : IProjectSpecificDto, IReturn<TestRunResponseCollection>, IRequestAll, IRequestDto,
        IGroupingDto, IFilterDto, IFilterIdDto, ISearchDto, ISortingDto, IOutputFormatDto,
        IRelatedTo<ZALNETIA.Common.Domain.TestRun>, IReleaseDto, IReleaseIdDto, IShowInactiveDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test run belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Offset and Limit are nullable, so an omitted value stays null and differs from an
        /// explicit 0. For example, Offset=20&amp;Limit=10 sets both, while an empty query leaves
        /// both null.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Non-nullable, so an omitted SaveSettings reads as false, whereas ShowInactive below
        /// stays null when omitted.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Grouping is given as three numbered field/value pairs of plain strings. This class does
        /// not require a value to come only with its field.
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
        /// Filter carries a filter as text and FilterId refers to one by id. Both can be set in the
        /// same request, since nothing here makes them exclusive.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat are kept as raw strings and are not parsed in this class.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Stays null when no Sorting parameter is sent, so readers must handle null as well as an
        /// empty list.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }

        /// <summary>
        /// ReleaseId is nullable and ReleaseType is free text, and no link between the two is
        /// enforced here.
        /// </summary>
        [DataMember(Name = "ReleaseId")]
        [ApiMember(Name = "ReleaseId", ParameterType = "query")]
        public int? ReleaseId { get; set; }

        [DataMember(Name = "ReleaseType")]
        [ApiMember(Name = "ReleaseType", ParameterType = "query")]
        public string ReleaseType { get; set; }
    }
}
