/*
 * Describes a POST to /ui/projects/{ProjectId}/testschedules/getall. Through IReturn, its reply is
 * typed as a TestScheduleResponseCollection. Only ProjectId is required, and it comes from the
 * path. Every other member is an optional query value that shapes the list: paging, up to three
 * levels of grouping, a filter string or filter id, a search, sort keys, an output format and a
 * few flags. The marker interfaces split these members by concern, so code written against
 * IGroupingDto, IFilterDto, ISortingDto and the like can read them without knowing this type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestSchedule
{
    /// <summary>
    /// Get all test schedules with specific grouping/filtering/search/sorting
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/getall", "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class TestScheduleDragAll : IProjectSpecificDto, 
        IReturn<TestScheduleResponseCollection>,         
        IRequestAll,       
        IGroupingDto,
        IFilterDto,
        IFilterIdDto,
        ISearchDto,
        ISortingDto,
        IOutputFormatDto,
        IRelatedTo<ZALNETIA.Common.Domain.TestSchedule>, 
        IIncludeLinkedItemsDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test schedule belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so an offset the caller did not send stays null and can be told apart from an
        /// explicit 0.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// Also nullable: null means no limit was sent, which is a different value from a limit of
        /// 0.
        /// </summary>
        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// Plain bool, so leaving it out reads as false.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Grouping comes in three numbered field and value pairs. Each GroupingValueN belongs with
        /// the GroupingFieldN of the same number.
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
        /// A free-text filter, kept apart from FilterId below. Both are optional and may both be
        /// null.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// SearchWhere and SearchWhat are read as a pair for the search.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// A list of sort keys, which stays null when the caller sends none.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }

        [DataMember(Name = "IncludeLinkedItems")]
        [ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
        public bool IncludeLinkedItems { get; set; }

        /// <summary>
        /// Unlike the other flags, this one is bool?, so it has three states: true, false, or null
        /// when not sent.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }
    }
}
