/*
 * Describes the POST request that fetches a project's test hosts as a TestHostResponseCollection.
 * The request supports paging, up to three grouping levels, filtering, search, sorting, an
 * inactive toggle, an output format and inclusion of linked items. Each of these capabilities
 * matches a marker interface the class implements, with properties of matching names. Although the
 * verb is POST, every member except ProjectId is documented as a query parameter.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestHost
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testhosts/getall",
        "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostDragAll : IReturn<TestHostResponseCollection>, IRequestAll, IGroupingDto, IFilterDto,
        IFilterIdDto, ISearchDto, ISortingDto, IShowInactiveDto, IOutputFormatDto,
        IRelatedTo<ZALNETIA.Common.Domain.TestHost>, IIncludeLinkedItemsDto
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Offset and Limit are nullable, so omitting them stays distinct from sending zero.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// SaveSettings is false when omitted.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Grouping arrives as three numbered field and value pairs, and each GroupingFieldN goes
        /// with the GroupingValueN of the same number. Nothing in this type requires a lower level
        /// to be filled before a higher one, and every string may be null.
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
        /// Filter carries a filter as text, while FilterId points to one by number. Both are
        /// optional, and this type does not decide which applies if both are sent.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Search is split into two independent strings, SearchWhere and SearchWhat, and neither is
        /// required.
        /// </summary>
        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Sorting is a list, so several sort entries can be sent in order. This type does not fix
        /// the format of each entry.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// ShowInactive is nullable, unlike the other flags, so an absent value stays null instead
        /// of collapsing to false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        /// <summary>
        /// OutputFormat is a free string, and no allowed values are enforced here.
        /// </summary>
        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }

        /// <summary>
        /// IncludeLinkedItems is a plain bool and is false when omitted.
        /// </summary>
        [DataMember(Name = "IncludeLinkedItems")]
        [ApiMember(Name = "IncludeLinkedItems", ParameterType = "query")]
        public bool IncludeLinkedItems { get; set; }
    }
}
