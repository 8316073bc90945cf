/*
 * Carries the GET call that lists database log entries. Every value arrives as a query parameter.
 * The interfaces mark it as a get-all request that supports sorting, an output format, saved or ad
 * hoc filters, search and a date period, and the result is a DbLogResponseCollection.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.SyncLog
{
    [Route("/ui/log/dblog", "GET")]
    [DataContract]
    public class DbLogGetAllRequest : IRequestAll, IReturn<DbLogResponseCollection>, IRelatedTo<DbLog>, ISortingDto, IOutputFormatDto, IFilterDto, IFilterIdDto, ISearchDto, IPeriodDto
    {
        /// <summary>
        /// Limit and Offset are nullable, so leaving them out is distinct from sending 0.
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? Limit { get; set; }

        /// <summary>
        /// A plain bool, so omitting it means false.
        /// </summary>
        [DataMember(Name = "SaveSettings")]
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        public bool SaveSettings { get; set; }

        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? Offset { get; set; }

        /// <summary>
        /// A list, so several sort terms can be passed.
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public List<String> Sorting { get; set; }

        [DataMember]
        [ApiMember(ParameterType = "query")]
        public string OutputFormat { get; set; }

        [DataMember]
        [ApiMember(ParameterType = "query")]
        public string Filter { get; set; }

        /// <summary>
        /// A nullable filter id next to the Filter text, and either or both may be null.
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? FilterId { get; set; }

        /// <summary>
        /// Search operators AND and OR;  Comma delimited list of strings
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public string SearchWhere { get; set; }

        /// <summary>
        /// This is a comma delimited list of strings to search for
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public string SearchWhat { get; set; }

        /// <summary>
        /// Both ends of the period are nullable, and the class does not require DateFrom to come
        /// before DateTo.
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public DateTime? DateFrom { get; set; }

        [DataMember]
        [ApiMember(ParameterType = "query")]
        public DateTime? DateTo { get; set; }

    }
}
