/*
 * Defines the request DTO that a ServiceStack client POSTs to /ui/persons/getall to ask for the
 * persons of the current department. It carries paging, up to three grouping levels, a filter
 * string or a stored filter id, a search, sorting, an inactive toggle and an output format. Each
 * DataMember Name fixes its property's wire key, so renaming a C# property alone leaves the
 * contract unchanged. The IReturn<DeptPersonResponseSingle> marker tells typed clients which type
 * to deserialize the reply into.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Security;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Person.DeptPerson
{
    [DataContract]
    [Api]
    [Route("/ui/persons/getall", "POST", Summary = "Get all persons from current department")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonDragtAll : ServiceStack.ServiceHost.IReturn<DeptPersonResponseSingle>, IRequestAll, IRequestDto, IGroupingDto, IFilterDto, IFilterIdDto, ISearchDto, ISortingDto, IShowInactiveDto, IOutputFormatDto, IRelatedTo<ZALNETIA.Common.Domain.Security.DeptPerson>
    {
        #region Members

        /// <summary>
        /// Offset and Limit are nullable, so leaving either out gives null rather than 0.
        /// </summary>
        [DataMember(Name = "Offset")]
        [ApiMember(Name = "Offset", ParameterType = "query")]
        public int? Offset { get; set; }

        [DataMember(Name = "Limit")]
        [ApiMember(Name = "Limit", ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// SaveSettings is a plain bool, so leaving it out of the request gives false.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        /// <summary>
        /// Three GroupingField/GroupingValue string pairs follow, numbered 1 to 3, and any pair
        /// left out stays null.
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

        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// FilterId is nullable, so it can be absent alongside the Filter string or instead of it.
        /// </summary>
        [DataMember(Name = "FilterId")]
        [ApiMember(Name = "FilterId", ParameterType = "query")]
        public int? FilterId { get; set; }

        [DataMember(Name = "SearchWhere")]
        [ApiMember(Name = "SearchWhere", ParameterType = "query")]
        public string SearchWhere { get; set; }

        [DataMember(Name = "SearchWhat")]
        [ApiMember(Name = "SearchWhat", ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Sorting is a list, so several sort entries can be sent in order. Nothing in this class
        /// initializes it, so code that reads it must allow for null.
        /// </summary>
        [DataMember(Name = "Sorting")]
        [ApiMember(Name = "Sorting", ParameterType = "query")]
        public List<string> Sorting { get; set; }

        /// <summary>
        /// ShowInactive is bool? rather than bool, so three states reach the service: true, false,
        /// and not sent (null).
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        [ApiMember(Name = "ShowInactive", ParameterType = "query")]
        public bool? ShowInactive { get; set; }

        [DataMember(Name = "OutputFormat")]
        [ApiMember(Name = "OutputFormat", ParameterType = "query")]
        public string OutputFormat { get; set; }

        #endregion
    }
}
