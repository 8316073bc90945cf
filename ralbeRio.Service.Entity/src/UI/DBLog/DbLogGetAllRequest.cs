/*
 * Describes the GET request at /ui/log/dblog that a ServiceStack client sends to get DbLog
 * records, typed back as DbLogResponseCollection through IReturn. Every property is an optional
 * query-string value, so any filter left out arrives as null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.DBLog
{
    /// <summary>
    /// With DataContract on the class, serializers that honour it include only DataMember
    /// properties, so a new property needs DataMember as well as ApiMember.
    /// </summary>
    [DataContract]
    [Route("/ui/log/dblog", "GET")]
    public class DbLogGetAllRequest : IRelatedTo<DbLog>, IReturn<DbLogResponseCollection>, ISortingDto, IOutputFormatDto, IPeriodDto, IRequestDto
    {
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? Limit { get; set; }
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? Offset { get; set; }
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public List<string> Sorting { get; set; }
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public string OutputFormat { get; set; }
        /// <summary>
        /// DateFrom and DateTo are separate nullables, so either may be sent without the other.
        /// </summary>
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public DateTime? DateFrom { get; set; }
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public DateTime? DateTo { get; set; }
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? ProjId { get; set; }
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public int? UserId { get; set; }
        [DataMember]
        [ApiMember(ParameterType = "query")]
        public string SeverityCode { get; set; }

    }
}
