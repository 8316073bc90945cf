/*
 * Describes the GET request that lists a project's test schedules and declares, through IReturn,
 * that its reply is a TestScheduleResponseCollection. ProjectId is the one required value and
 * comes from the URL path; every other member is an optional query-string parameter. Offset and
 * Limit are nullable, so a caller who leaves them out sends null rather than zero. Grouping takes
 * up to three field and value pairs, numbered 1 to 3. Filter, FilterId, search, sorting, output
 * format and linked-item options sit alongside them. Each interface in the class list is met by
 * these public properties, so code typed against one of those interfaces can read this request
 * without knowing its concrete class.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.TestSchedule
{
    /// <summary>
    /// Data Transfer object to return multiple test schedule dtos
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules", "GET")]
    [EntityCodeSpecificRequestAttribute(ZALNETIA.Common.Constants.EntityCode.TestSchedule)]
    public class TestScheduleGetAllRequest : IProjectSpecificDto, IReturn<TestScheduleResponseCollection>,
                                    IRequestAll, IGroupingDto, IFilterIdDto, ISearchDto, ISortingDto,
                                    IOutputFormatDto, IRelatedTo<ZALNETIA.Common.Domain.TestSchedule>, IIncludeLinkedItemsDto
    {
        /// <inheritdoc />
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test schedule belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingField1")]
        [ApiMember(Name = "GroupingField1", ParameterType = "query")]
        public string GroupingField1 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingValue1")]
        [ApiMember(Name = "GroupingValue1", ParameterType = "query")]
        public string GroupingValue1 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingField2")]
        [ApiMember(Name = "GroupingField2", ParameterType = "query")]
        public string GroupingField2 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingValue2")]
        [ApiMember(Name = "GroupingValue2", ParameterType = "query")]
        public string GroupingValue2 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingField3")]
        [ApiMember(Name = "GroupingField3", ParameterType = "query")]
        public string GroupingField3 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "GroupingValue3")]
        [ApiMember(Name = "GroupingValue3", ParameterType = "query")]
        public string GroupingValue3 { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <inheritdoc/>
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "IncludeLinkedItems")]
        [ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
        public bool IncludeLinkedItems { get; set; }

        /// <summary>
        /// ShowInactive is a nullable bool, unlike the plain bool flags SaveSettings and
        /// IncludeLinkedItems. It can therefore hold three states: null when the query string omits
        /// it, or an explicit true or false. Changing it to a plain bool would turn an omitted
        /// value into false, so callers could no longer tell "not given" from "false". It is also
        /// the only query member here whose ApiMember carries a Description, and it has no
        /// inheritdoc tag.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }
    }
}
