/*
 * Describes the GET query that lists a project's test runs, answered with a
 * TestRunResponseCollection. Only ProjectId comes from the path. Every other member is a query
 * value covering paging, grouping, filtering, search, sorting, output format, release selection
 * and inactive runs. The marker interfaces it implements expose each group of options under a
 * shared contract, so code typed against one of those interfaces can read that group without
 * knowing this class.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestRun
{
    /// <summary>
    /// The route has no {Id} placeholder, so ProjectId is the only path value, and all other
    /// members are documented as query parameters.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunGetAllRequest : IProjectSpecificDto, IReturn<TestRunResponseCollection>, IRequestAll, IGroupingDto, IFilterDto, IFilterIdDto, ISearchDto, ISortingDto, IOutputFormatDto, IRelatedTo<ZALNETIA.Common.Domain.TestRun>, IReleaseDto, IReleaseIdDto, IShowInactiveDto
    {
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test run belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Offset and Limit are nullable, so a request that leaves them out reads as null and can
        /// be told apart from one that sends 0.
        /// </summary>
        [ApiMember(Name = "Offset", ParameterType = "query")]
        [DataMember(Name = "Offset")]
        public int? Offset { get; set; }

        [ApiMember(Name = "Limit", ParameterType = "query")]
        [DataMember(Name = "Limit")]
        public int? Limit { get; set; }

        /// <summary>
        /// A plain bool, so an omitted SaveSettings reads as false.
        /// </summary>
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        [DataMember(Name = "SaveSettings")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Nullable, unlike SaveSettings: leaving ShowInactive out yields null rather than false,
        /// which lets readers tell "not given" from "false".
        /// </summary>
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        [DataMember(Name = "ShowInactive")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// Grouping arrives as three numbered field/value string pairs, 1 to 3. Each string is set
        /// on its own, so a field may be sent without its value or a later pair without an earlier
        /// one.
        /// </summary>
        [ApiMember(Name = "GroupingField1", ParameterType = "query")]
        [DataMember(Name = "GroupingField1")]
        public string GroupingField1 { get; set; }

        [ApiMember(Name = "GroupingValue1", ParameterType = "query")]
        [DataMember(Name = "GroupingValue1")]
        public string GroupingValue1 { get; set; }

        [ApiMember(Name = "GroupingField2", ParameterType = "query")]
        [DataMember(Name = "GroupingField2")]
        public string GroupingField2 { get; set; }

        [ApiMember(Name = "GroupingValue2", ParameterType = "query")]
        [DataMember(Name = "GroupingValue2")]
        public string GroupingValue2 { get; set; }

        [ApiMember(Name = "GroupingField3", ParameterType = "query")]
        [DataMember(Name = "GroupingField3")]
        public string GroupingField3 { get; set; }

        [ApiMember(Name = "GroupingValue3", ParameterType = "query")]
        [DataMember(Name = "GroupingValue3")]
        public string GroupingValue3 { get; set; }

        /// <summary>
        /// Filter is a free-form string and FilterId a nullable number. They are independent, and a
        /// request may send both, either or neither.
        /// </summary>
        [ApiMember(Name = "Filter", ParameterType = "query")]
        [DataMember(Name = "Filter")]
        public string Filter { get; set; }

        [ApiMember(Name = "FilterId", ParameterType = "query")]
        [DataMember(Name = "FilterId")]
        public int? FilterId { get; set; }

        /// <summary>
        /// The two search values are separate strings with no link enforced between them here.
        /// </summary>
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        [DataMember(Name = "SearchWhere")]
        public string SearchWhere { get; set; }

        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        [DataMember(Name = "SearchWhat")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// A list rather than a single string, so several sort entries can be sent in one request.
        /// It stays null if none are sent.
        /// </summary>
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        [DataMember(Name = "Sorting")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// A free-form string. No set of allowed formats is checked in this class.
        /// </summary>
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        [DataMember(Name = "OutputFormat")]
        public string OutputFormat { get; set; }

        /// <summary>
        /// ReleaseId is nullable, so an omitted release reads as null, and ReleaseType is a
        /// separate optional string.
        /// </summary>
        [ApiMember(Name = "ReleaseId", ParameterType = "query")]
        [DataMember(Name = "ReleaseId")]
        public int? ReleaseId { get; set; }

        [ApiMember(Name = "ReleaseType", ParameterType = "query")]
        [DataMember(Name = "ReleaseType")]
        public string ReleaseType { get; set; }
    }
}
